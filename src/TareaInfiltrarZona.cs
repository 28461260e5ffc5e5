/*
 * When played, shows the scene object found by name at construction and starts its
 * ControllerInfiltrarZona. GameObject.Find only returns active objects, so that object must be
 * active when this is built.
 */
using UnityEngine;

public class TareaInfiltrarZona: Tarea
{
    private GameObject infiltrar;

    public TareaInfiltrarZona(string idP, string[] objetosP, bool interactivaP)
        : base(idP, objetosP, interactivaP)
    {
        infiltrar = GameObject.Find("Infiltrar");
    }

    public override void Play(Transform levelObject)
    {
        infiltrar.transform.GetChild(0).gameObject.SetActive(true);
        infiltrar.GetComponent<ControllerInfiltrarZona>().InitTarea();
    }
}
