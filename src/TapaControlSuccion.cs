/*
 * A lid that toggles open or closed on each click and tweens its sprite's Y scale over 0.5 s.
 * Llenar marks it full only while it is open, and that flag is never cleared.
 */
using UnityEngine;
using DG.Tweening;

public class TapaControlSuccion : MonoBehaviour {

	public SpriteRenderer spriteTapa;
	bool abierto;
	bool lleno;

	public bool Lleno{
		get{return lleno;}
	}

	public bool Abierto{
		get{return abierto;}
	}

	public void Llenar(){
		if(abierto){
			lleno = true;
		}
	}

	void Abrir(){
		abierto = true;
		spriteTapa.transform.DOScaleY(1,0.5f);
	}

	void Cerrar(){
		abierto = false;
		spriteTapa.transform.DOScaleY(0.17f,0.5f);
	}

	void OnMouseUp() {
		if(!abierto){
			Abrir();
		}
		else{
			Cerrar();
		}
	}

}
