/*
 * When played, shows the scene object found by name at construction and starts its
 * ControllerDisecarDedo. GameObject.Find only returns active objects, so that object must be
 * active when this is built.
 */
using UnityEngine;

public class TareaDisecarDedo : Tarea
{
    private GameObject disecarDedo;

    public TareaDisecarDedo(string idP, string[] objetosP, bool interactivaP)
        : base(idP, objetosP, interactivaP)
    {
        disecarDedo = GameObject.Find("DisecarDedo-TI");
    }

    public override void Play(Transform levelObject)
    {
        disecarDedo.transform.GetChild(0).gameObject.SetActive(true);
        disecarDedo.GetComponent<ControllerDisecarDedo>().InitTarea();
    }
}
