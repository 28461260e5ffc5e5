/*
 * Runs the timed finger-exploration task. InitTarea shows the finish button and starts the
 * countdown with FinishTask as its callback. FinishTask scores the hand state exposed by
 * ManoDisecar, reports score and reason to the manager and hides the task objects.
 */
using UnityEngine;

public class ControllerDisecarDedo : MonoBehaviour
{
    public PlayBackManager manager;
    public TaskRemainingTime remTime;
    public int seconds = 60;
    public UIButton botonFinish;
    public ManoDisecar mano;
    private string razon;

    // Start is called before the first frame update
    void Start()
    {
        botonFinish.gameObject.SetActive(false);
    }

    public void InitTarea()
    {
        botonFinish.gameObject.SetActive(true);
        remTime.countDownSeconds = seconds;
        remTime.onTimeUp = FinishTask;
        remTime.gameObject.SetActive(true);
        remTime.StartTimer();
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
    /// A failed check sets the score to -0.4 rather than subtracting, so more failures cost no
    /// more. Appending to a null razon just yields the text, and only when no reason was written is
    /// the score 1. Example: advanced but turned only right gives -0.4 with the exploration reason.
    /// </summary>
    private float CalculateScore()
    {
        float score = 0f;
        if (!mano.AvanzoDedo)
        {
            score = -0.4f;
            razon = "No metiste el dedo lo suficiente.";
        }
        if (!mano.GiroDer)
        {
            score = -0.4f;
        }
        if (!mano.GiroIzq)
        {
            score = -0.4f;
        }
        if ((!mano.GiroIzq || !mano.GiroDer) && score < 0f)
        {
            razon += "No exploraste con el dedo lo suficiente para estar seguros de que no hay obstrucciones.";
        }
        if (razon == null)
        {
            score = 1f;
        }
        return score;
    }
}
