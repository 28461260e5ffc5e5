/*
 * The first time this tube touches an object carrying TuboPleurevacSuccion, it marks the sibling
 * TuboAlargable connected, which stops drag resizing. It then tweens the rotation and Y scale to
 * fixed values over one second and tells that tube end to switch to its connected look.
 */
using UnityEngine;

using DG.Tweening;

public class TuboSuccion : MonoBehaviour {

	float scaleConectado;
	Vector3 rotConectado;
	
	public bool Conectado{
		get{return GetComponent<TuboAlargable>().conectado;}
	}

	// Use this for initialization
	void Start () {

		scaleConectado = 2.38211f;
		rotConectado = new Vector3(0,0,-104.1683f);

	}
	
	void ConectarTubo (TuboPleurevacSuccion tubo) {
		GetComponent<TuboAlargable>().conectado = true;
		float time = 1f;
		transform.DORotate(rotConectado,time, RotateMode.Fast);
		transform.DOScaleY(scaleConectado,time);
		tubo.Conectar();
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(!GetComponent<TuboAlargable>().conectado){

			if(other.GetComponent<TuboPleurevacSuccion>() != null){
				ConectarTubo(other.GetComponent<TuboPleurevacSuccion>());
			}
		}
	}
}
