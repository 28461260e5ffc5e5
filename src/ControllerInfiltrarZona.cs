/*
 * Runs the timed anesthetic infiltration task with a small and a large syringe, one active at a
 * time. InitTarea starts with the small syringe and the countdown, and CambiarJeringa swaps
 * syringes and button states. The task ends through the finish button, the timer, or
 * CheckTaskFinished once both syringes are empty. FinishTask scores every object tagged
 * ZonaInfiltrar from its AnesthetizedZone flags and sprite alpha, then reports to the manager and
 * hides the task.
 */
using UnityEngine;

public class ControllerInfiltrarZona : MonoBehaviour
{
    public Syringe jeringaPequena;
    public Syringe jeringaGrande;

    public UIButton botonPequena;
    public UIButton botonGrande;
    public UIButton botonFinish;

    public PlayBackManager manager;
    public TaskRemainingTime remTime;
    public int seconds = 60;

    private Syringe jeringaActual;
    private string razon;

    // Start is called before the first frame update
    void Start()
    {
        botonPequena.gameObject.SetActive(false);
        botonGrande.gameObject.SetActive(false);
        botonFinish.gameObject.SetActive(false);
    }

    public void InitTarea()
    {
        botonPequena.gameObject.SetActive(true);
        botonGrande.gameObject.SetActive(true);
        botonFinish.gameObject.SetActive(true);

        jeringaGrande.gameObject.SetActive(false);
        jeringaPequena.gameObject.SetActive(true);
        jeringaActual = jeringaPequena;

        // The button of the syringe in use is disabled, leaving the other button as the only
        // choice.
        botonPequena.isEnabled = false;
        botonGrande.isEnabled = true;

        remTime.countDownSeconds = seconds;
        remTime.onTimeUp = FinishTask;
        remTime.gameObject.SetActive(true);
        remTime.StartTimer();
    }

    /// <summary>
    /// Called by RotateSyringe when a syringe runs out of liquid.
    /// </summary>
    public void CheckTaskFinished()
    {
        if (jeringaPequena.liquidoRestante <= 0f && jeringaGrande.liquidoRestante <= 0f)
        {
            FinishTask();
        }
    }

    public void FinishTask()
    {
        remTime.gameObject.SetActive(false);
        float score = CalculateScore();

        manager.FinishInteractiveTask(score, razon);

        transform.GetChild(0).gameObject.SetActive(false);
        botonPequena.gameObject.SetActive(false);
        botonGrande.gameObject.SetActive(false);
        botonFinish.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each zone costs 0.5 without a small-syringe wheel and 0.4 if it was not reached from the
    /// wheel, and adds a quarter of its alpha. Example: four fully anesthetized zones, with the
    /// wheel made by the large syringe, give alpha 1 and a score of 1 - 0.5 = 0.5.
    /// </summary>
    private float CalculateScore()
    {
        float score = 0f;
        string razonOtrasZonas = null;
        float alpha = 0f;

        GameObject[] zonas = GameObject.FindGameObjectsWithTag("ZonaInfiltrar");
        foreach(GameObject z in zonas)
        {
            if (!z.GetComponent<AnesthetizedZone>().zonaConPequena)
            {
                razon = "No usaste una jeringa pequeña para crear una rueda de anestesia en la piel.";
                score -= 0.5f;
            }

            alpha += z.GetComponent<SpriteRenderer>().color.a / 4;

            if (!z.GetComponent<AnesthetizedZone>().llegoConRueda)
            {
                score -= 0.4f;
                razonOtrasZonas = "o usaste la rueda de anestesia para anestesiar las otras zonas del paciente.";
            }
        }

        // The shared fragment lacks its first letter. It gets a lowercase one after a previous
        // reason, or a capital when it stands alone.
        if (razonOtrasZonas != null && razon != null)
        {
            razon += " Ademas n" + razonOtrasZonas;
        }
        else if (razonOtrasZonas != null)
        {
            razon += "N" + razonOtrasZonas;
        }

        if (alpha < 1f)
        {
            razon += " No anestesiaste completamente las zonas requeridas.";
        }

        score += alpha;
        Debug.Log("Score TI: " + score);
        return score;
    }

    /// <summary>
    /// Toggles which syringe is shown; jeringaActual must already have been set by InitTarea.
    /// </summary>
    public void CambiarJeringa()
    {
        if (jeringaActual.Equals(jeringaPequena))
        {
            jeringaGrande.gameObject.SetActive(true);
            jeringaPequena.gameObject.SetActive(false);
            jeringaActual = jeringaGrande;

            botonPequena.isEnabled = true;
            botonGrande.isEnabled = false;
        }
        else
        {
            jeringaGrande.gameObject.SetActive(false);
            jeringaPequena.gameObject.SetActive(true);
            jeringaActual = jeringaPequena;

            botonPequena.isEnabled = false;
            botonGrande.isEnabled = true;
        }
    }
}
