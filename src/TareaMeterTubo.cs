/*
 * When played, shows the scene object found by name at construction and starts its
 * ControllerMeterTubo. GameObject.Find only returns active objects, so that object must be active
 * when this is built.
 */
using UnityEngine;

public class TareaMeterTubo : Tarea
{
    private GameObject meterTubo;

    public TareaMeterTubo(string idP, string[] objetosP, bool interactivaP)
        : base(idP, objetosP, interactivaP)
    {
        meterTubo = GameObject.Find("MeterTubo-TI");
    }

    public override void Play(Transform levelObject)
    {
        meterTubo.transform.GetChild(0).gameObject.SetActive(true);
        meterTubo.GetComponent<ControllerMeterTubo>().InitTarea();
    }
}
