/*
 * Task definition holding an id, an interactive flag and the names of child objects. Play shows
 * those children under the level object and fires the animator trigger named by the id.
 * DeactivateObjects hides them again, and names not found are skipped.
 */
using UnityEngine;

public class Tarea : MonoBehaviour {

	private string id;
	private bool interactiva;
	private string[] objetos;

	public Tarea(string idP, string[] objetosP, bool interactivaP){
		id = idP;
		objetos = objetosP;
		interactiva = interactivaP;
	}	

	public string Id {
		get{return id;}
	}

	public bool Interactiva {
		get{return interactiva;}
	}

	public string[] Objetos {
		get{return objetos;}
	}

	public virtual void Play(Transform levelObject)
	{
		ActivateObjects(levelObject);
		levelObject.GetComponent<Animator>().SetTrigger(id);
	}

	public void ActivateObjects(Transform levelObject)
	{
		foreach(string objeto in objetos)
		{
			Transform child = levelObject.Find(objeto);
			if(child != null)
				child.gameObject.SetActive(true);
		}
	}

	public void DeactivateObjects(Transform levelObject)
	{
		foreach(string objeto in objetos)
		{
			Transform child = levelObject.Find(objeto);
			if(child != null)
				child.gameObject.SetActive(false);
		}
	}
}
