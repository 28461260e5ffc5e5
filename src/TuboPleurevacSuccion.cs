/*
 * A tube end that bends or straightens on each click. Bending swaps the sprite, sorting order and
 * collider box, shows an extra tube piece and moves the funnel end marker. Straightening restores
 * each of these. Llenar records a fill and whether the tube was bent at that moment. Conectar
 * switches to the connected sprite and mirrors it on X.
 */
using UnityEngine;

public class TuboPleurevacSuccion : MonoBehaviour {

	public Sprite spriteRecto;
	public Sprite spriteDoblado;
	public Sprite spriteConectado;
	public Transform tuboPedazo;
	public Transform posFinalEmbudo;
	bool doblado = false;
	bool conectado = false;
	bool lleno;
	bool dobladoCuandoLleno;

	public bool Doblado{
		get{return doblado;}
	}

	public bool Lleno{
		get{return lleno;}
	}

	public bool DobladoCuandoLleno{
		get{return dobladoCuandoLleno;}
	}

	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Both branches set every field that the other branch changes, so repeated clicks keep
	/// alternating between two consistent states.
	/// </summary>
	void Doblar () {
		if(!doblado){
			doblado = true;
			GetComponent<SpriteRenderer>().sprite = spriteDoblado;
			GetComponent<SpriteRenderer>().sortingOrder = 6;
			GetComponent<BoxCollider2D>().center = new Vector2(-0.94f, 0.3f);
			GetComponent<BoxCollider2D>().size = new Vector2(2.81f, 3.48f);
			tuboPedazo.gameObject.SetActive(true);
			posFinalEmbudo.localPosition = new Vector3(-1.953411f,1.832004f, 0f);
		}
		else{
			doblado = false;
			GetComponent<SpriteRenderer>().sprite = spriteRecto;
			GetComponent<SpriteRenderer>().sortingOrder = 0;
			GetComponent<BoxCollider2D>().center = new Vector2(0.0f, 1.957477f);
			GetComponent<BoxCollider2D>().size = new Vector2(1.05f, 4f);
			tuboPedazo.gameObject.SetActive(false);
			posFinalEmbudo.localPosition = new Vector3(0.02890468f,4.93255f, 0f);
		}
	}

	public void Llenar(){
		lleno = true;
		if(doblado){
			// This flag is only ever set, so one fill while bent stays recorded even after the
			// tube is straightened.
			dobladoCuandoLleno = true;
		}
	}
	
	public void Conectar(){
		conectado = true;
		GetComponent<SpriteRenderer>().sprite = spriteConectado;
		// Negating the X scale flips the sprite horizontally, and a second call would flip it
		// back. TuboSuccion calls this only while its own tube is still unconnected.
		transform.localScale = new Vector3 (-transform.localScale.x, transform.localScale.y, transform.localScale.z);
	}

	void OnMouseUp() {
		Doblar ();
	}

}
