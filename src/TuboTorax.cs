/*
 * Lets vertical dragging scrub a paused linear one-second tween that moves the tube toward
 * posicionTuboMax. ControllerMeterTubo scores how far it got, read through Tween.
 */
using UnityEngine;
using DG.Tweening;

public class TuboTorax : MonoBehaviour
{
    public Transform posicionTuboMax;

    private Vector3 mousePosInitial;
    private Tweener tween;

    public Tween Tween
    {
        get { return tween; }
    }

    // Start is called before the first frame update
    void Start()
    {
        tween = transform.DOMove(posicionTuboMax.position, 1f).Pause().SetEase(Ease.Linear);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        mousePosInitial = Input.mousePosition;
    }

    void OnMouseDrag()
    {
        if (mousePosInitial.y < Input.mousePosition.y)
        {
            // The tween advances 0.6 per second of dragging, so about 1.7 s of upward drag takes
            // it from start to end. Dragging down backs it out at the same rate.
            tween.Goto(Mathf.Min(tween.Elapsed(true) + 0.6f * Time.deltaTime, 1f));
        }
        else if (mousePosInitial.y > Input.mousePosition.y)
        {
            tween.Goto(Mathf.Max(tween.ElapsedPercentage() - 0.6f * Time.deltaTime, 0f));
        }

        mousePosInitial = Input.mousePosition;
    }
}
