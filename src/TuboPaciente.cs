/*
 * The first time this tube touches an object carrying TuboPleurevacPaciente, it marks the sibling
 * TuboAlargable connected, which stops drag resizing. It then tweens the rotation and Y scale to
 * fixed connected values over one second.
 */
using UnityEngine;
using DG.Tweening;

public class TuboPaciente : MonoBehaviour {

	float scaleConectado;
	Vector3 rotConectado;

	public bool Conectado{
		get{return GetComponent<TuboAlargable>().conectado;}
	}
	
	// Use this for initialization
	void Start () {

		scaleConectado = 2.36246f;
		rotConectado = new Vector3(0,0,140.3597f);

	}
	
	void ConectarTubo(){
		GetComponent<TuboAlargable>().conectado = true;
		float time = 1f;
		transform.DORotate(rotConectado,time, RotateMode.Fast);
		transform.DOScaleY(scaleConectado,time);

	}

	void OnTriggerEnter2D(Collider2D other) {
		if(!GetComponent<TuboAlargable>().conectado){

			if(other.GetComponent<TuboPleurevacPaciente>() != null){
				ConectarTubo();
			}
		}
	}
}
