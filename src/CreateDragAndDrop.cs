/*
 * Enlarges the child "UISlicedSprite" to 80×80 while pressed and shrinks it back to 60×60 on
 * release. Either way it resets timeSincePress to 1 and clears hizoDrag.
 */
using UnityEngine;

public class CreateDragAndDrop : MonoBehaviour {

	public Transform dropItem;
	private float timeSincePress;
	private bool contando = false;
	private bool hizoDrag = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnPress(bool pressed)
	{
		contando = pressed;
		if (pressed)
		{
			timeSincePress  = 1;
			contando = true;
			hizoDrag = false;
			this.transform.Find("UISlicedSprite").localScale = new Vector3(80f, 80f, 1f);
		}
		else
		{
			timeSincePress  = 1;
			contando = false;
			hizoDrag = false;
			this.transform.Find("UISlicedSprite").localScale = new Vector3(60f, 60f, 1f);
		}
	}

	private void ConvertToDragObject()
	{
	}

}
