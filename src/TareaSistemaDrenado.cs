/*
 * Interactive task that replaces the animator trigger. It shows the first child of
 * SistemaDrenado-TI and starts its controller's task. That scene object is looked up at
 * construction.
 */
using UnityEngine;

public class TareaSistemaDrenado : Tarea {

	GameObject controller;

	public TareaSistemaDrenado(string idP, string[] objetosP, bool interactivaP):base (idP, objetosP, interactivaP){

		controller = GameObject.Find("SistemaDrenado-TI");
	}

	public override void Play(Transform levelObject){
		controller.transform.GetChild(0).gameObject.SetActive(true);
		controller.GetComponent<ControllerSistemaDrenado>().InitTarea();
	}
}
