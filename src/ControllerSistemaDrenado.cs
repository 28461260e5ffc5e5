/*
 * Runs the timed drainage-system setup task. InitTarea shows the finish button and starts the
 * countdown. FinishTask, reached from the button or the timer, checks the state exposed by the
 * holder, the tube and funnel, the suction control cap and the two connecting tubes. It then
 * reports score and reasons to the manager and hides the task.
 */
using UnityEngine;

public class ControllerSistemaDrenado : MonoBehaviour
{
    public Sostenedor sostenedor;
    public TuboPleurevacSuccion tuboPleurevacSuccion;
    public TapaControlSuccion tapaControlSuccion;
    public TuboSuccion tuboSuccion;
    public TuboPaciente tuboPaciente;
    public UIButton botonFinish;

    public PlayBackManager manager;
    public TaskRemainingTime remTime;
    public int seconds = 60;
    private string razon;

    // Start is called before the first frame update
    void Start()
    {
        botonFinish.gameObject.SetActive(false);
    }

    public void FinishTask()
    {
        remTime.gameObject.SetActive(false);
        float score = CalculateScore();

        manager.FinishInteractiveTask(score, razon);

        transform.GetChild(0).gameObject.SetActive(false);
        botonFinish.gameObject.SetActive(false);
    }

    /// <summary>
    /// Seven independent checks each subtract 0.3 and append a sentence. The score runs from 0 when
    /// all pass down to -2.1, and razon stays null when nothing failed. Example: a cap left open
    /// and an unconnected suction tube give -0.6 with two sentences.
    /// </summary>
    private float CalculateScore()
    {
        float score = 0f;
        if(!sostenedor.Abierto)
        {
            razon += "No pusiste el stand que previene que el sistema de drenado se caiga. ";
            score -= 0.3f;
        }
        if (!tuboPleurevacSuccion.DobladoCuandoLleno)
        {
            razon += "No pusiste el agua en el embudo con el tubo doblado (esto se hace para medir la cantidad de agua en el embudo). ";
            score -= 0.3f;
        }
        if (!tuboPleurevacSuccion.Lleno)
        {
            razon += "No llenaste la trampa de agua. ";
            score -= 0.3f;
        }
        if (!tapaControlSuccion.Lleno)
        {
            razon += "No llenaste la camara de control de succion. ";
            score -= 0.3f;
        }
        if (tapaControlSuccion.Abierto)
        {
            razon += "No tapaste la camara de control de succion. ";
            score -= 0.3f;
        }
        if (!tuboSuccion.Conectado)
        {
            razon += "No conectaste el tubo de succion de la pared. ";
            score -= 0.3f;
        }
        if (!tuboPaciente.Conectado)
        {
            razon += "No conectaste el tubo de torax al sistema de drenado. ";
            score -= 0.3f;
        }
        return score;
    }

    public void InitTarea()
    {
        botonFinish.gameObject.SetActive(true);

        remTime.countDownSeconds = seconds;
        remTime.onTimeUp = FinishTask;
        remTime.gameObject.SetActive(true);
        remTime.StartTimer();
    }
}
