/*
 * Drives a hand for the finger-exploration task in two phases. First, vertical dragging scrubs a
 * paused linear one-second tween toward posicionManoMax, and reaching its end sets puedeGirar,
 * which AvanzoDedo exposes and which freezes the advance. Then circular dragging around the hand
 * rotates it about its local x axis up to 90° each way. Hitting either limit sets GiroIzq or
 * GiroDer, which ControllerDisecarDedo reads when scoring.
 */
using UnityEngine;
using DG.Tweening;

public static class Vector2Extension
{
    /// <summary>
    /// Rotate a vector about the z-axis
    /// </summary>
    public static Vector2 Rotate(this Vector2 v, float degrees)
    {
        // Positive degrees turn counterclockwise about the z axis.
        return Quaternion.AngleAxis(degrees, Vector3.forward) * v;
    }
}

public class ManoDisecar : MonoBehaviour
{
    public Transform posicionManoMax;
    public Animator manoAnimator;
    public Camera cam;

    private Vector3 mousePosInitial;
    private bool puedeMover;
    private bool puedeGirar;
    private float rotMano;
    private Tweener tweenPos;
    private bool giroDer;
    private bool giroIzq;

    public Tween TweenPos
    {
        get { return tweenPos; }
    }
    public bool AvanzoDedo
    {
        get { return puedeGirar; }
    }
    public bool GiroDer
    {
        get { return giroDer; }
    }
    public bool GiroIzq
    {
        get { return giroIzq; }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Created paused so that dragging can set its position with Goto instead of playing it.
        tweenPos = transform.DOMove(posicionManoMax.position, 1f).Pause().SetEase(Ease.Linear);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        mousePosInitial = Input.mousePosition;
        manoAnimator.SetTrigger("apuntar");
    }

    void OnMouseUp()
    {
        // puedeMover is only set on release, so the first press-and-drag does not move the hand.
        puedeMover = true;
    }

    void OnMouseDrag()
    {
        if (puedeMover && !puedeGirar)
        {
            float velocidad = 2.5f;
            if (mousePosInitial.y < Input.mousePosition.y)
            {
                // With a one-second duration, elapsed seconds and elapsed percentage are the same
                // number. At 2.5 per second, about 0.4 s of upward dragging covers the whole
                // tween.
                tweenPos.Goto(Mathf.Min(tweenPos.Elapsed(true) + velocidad * Time.deltaTime, 1f));
            }
            else if (mousePosInitial.y > Input.mousePosition.y)
            {
                tweenPos.Goto(Mathf.Max(tweenPos.ElapsedPercentage() - velocidad * Time.deltaTime, 0f));
            }

            if (tweenPos.ElapsedPercentage() >= 1f)
            {
                puedeGirar = true;
            }

            mousePosInitial = Input.mousePosition;
        }
        if (puedeGirar)
        {
            float velocidadRot = 100f;
            float limiteRot = 90f;
            Vector3 objectPos = cam.WorldToScreenPoint(transform.position);
            Vector2 v0 = new Vector2(objectPos.x, objectPos.y);
            Vector2 v1 = new Vector2(mousePosInitial.x, mousePosInitial.y);
            Vector2 v2 = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // a and b are the previous and current mouse positions relative to the hand on screen.
            // Both are turned so that a lies on the positive x axis, which makes b's angle the
            // signed turn of the mouse around the hand.
            Vector2 a = v1 - v0;
            Vector2 b = v2 - v0;
            float angleA =  Vector2.Angle(a, Vector2.right);
            if (a.y < 0f)
            {
                b = b.Rotate(angleA);
                a = a.Rotate(angleA);
            }
            else if (a.y > 0f)
            {
                b = b.Rotate(-angleA);
                a = a.Rotate(-angleA);
            }

            float angle = Mathf.Atan2(b.y, b.x) * Mathf.Rad2Deg;

            // An unmoved mouse counts as no turn.
            if(b == a)
            {
                angle = 0f;
            }

            // Each frame turns 100° per second of frame time. The step that would reach ±90 is
            // refused and sets the matching flag instead. Example: at 60 frames per second a step
            // is about 1.67°.
            if (angle < 0f)
            {
                if (rotMano + velocidadRot * Time.deltaTime < limiteRot)
                {
                    rotMano += velocidadRot * Time.deltaTime;
                    Quaternion xQuaternion = Quaternion.Euler(velocidadRot * Time.deltaTime, 0f, 0f);
                    transform.rotation *= xQuaternion;
                }
                else
                {
                    giroIzq = true;
                }
            }
            else if(angle > 0f)
            {
                if (rotMano - velocidadRot * Time.deltaTime > -limiteRot)
                {
                    rotMano -= velocidadRot * Time.deltaTime;
                    Quaternion xQuaternion = Quaternion.Euler(-velocidadRot * Time.deltaTime, 0f, 0f);
                    transform.rotation *= xQuaternion;
                }
                else
                {
                    giroDer = true;
                }
            }

            mousePosInitial = Input.mousePosition;
        }
    }
}
