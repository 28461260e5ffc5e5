/*
 * Runs the timed tube insertion task with the same start and finish flow as the other task
 * controllers. It scores only by how far the TuboTorax tween was scrubbed.
 */
using UnityEngine;
using DG.Tweening;

public class ControllerMeterTubo : MonoBehaviour
{
    public PlayBackManager manager;
    public TaskRemainingTime remTime;
    public int seconds = 60;
    public UIButton botonFinish;
    public TuboTorax tubo;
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

    private float CalculateScore()
    {
        float score = 0f;
        // Below 0.775 of the tween gives -0.5 and a reason, and at or beyond it gives 0.5 with no
        // reason. Example: scrubbed to 0.7 gives -0.5.
        if(tubo.Tween.ElapsedPercentage() < 0.775)
        {
            score = -0.5f;
            razon = "No metiste el tubo lo suficiente.";
        } else
        {
            score = 0.5f;
        }
        return score;
    }
}
