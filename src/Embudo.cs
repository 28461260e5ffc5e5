/*
 * Lets the player drag a funnel until it touches the TuboPleurevacSuccion trigger. It then tweens
 * onto finalPos with zero local rotation, is parented there and can no longer be dragged.
 * BeakerAgua calls Llenar, which reaches the tube only while the funnel is parented, so water
 * poured before placing it has no effect. Clicking the placed funnel tweens it back to its start
 * pose and unparents it.
 */
using UnityEngine;
using DG.Tweening;

public class Embudo : MonoBehaviour
{
    public Camera cam;
    public Transform finalPos;

    private Vector3 posIni;
    private Vector3 posIniObject;
    private bool enElTubo;
    private Vector3 rotInicial;
    private Vector3 posInicial;

    // Start is called before the first frame update
    void Start()
    {
        rotInicial = transform.rotation.eulerAngles;
        posInicial = transform.position;
    }

    public void Llenar()
    {
        if(transform.parent != null)
        {
            // Relies on finalPos being a child of the object holding TuboPleurevacSuccion.
            transform.parent.parent.GetComponent<TuboPleurevacSuccion>().Llenar();
        }
    }

    void DragObject()
    {
        Vector3 newPos = posIniObject;
        newPos.x -= posIni.x - cam.ScreenToWorldPoint(Input.mousePosition).x;
        newPos.y -= posIni.y - cam.ScreenToWorldPoint(Input.mousePosition).y;

        transform.position = newPos;
    }

    void OnMouseDown()
    {
        posIni = cam.ScreenToWorldPoint(Input.mousePosition);
        posIniObject = transform.position;
        if (enElTubo)
        {
            transform.DOMove(posInicial, 1f);
            transform.DORotate(rotInicial, 1f);
            transform.parent = null;
        }
    }

    void OnMouseDrag()
    {
        if (!enElTubo)
        {
            DragObject();
        }
    }

    private void PonerEnTubo(TuboPleurevacSuccion tubo)
    {
        enElTubo = true;
        float time = 1f;
        if (!tubo.Doblado)
        {
            transform.DOLocalRotate(new Vector3(0f, 0f, 0f), time);
            transform.DOMove(finalPos.position, time);
        }
        else
        {
            transform.DOLocalRotate(new Vector3(0f, 0f, 0f), time);
            transform.DOMove(finalPos.position, time);
        }
        // Parenting takes effect at once while the move tween is still running.
        transform.parent = finalPos;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(!enElTubo && other.GetComponent<TuboPleurevacSuccion>() != null)
        {
            PonerEnTubo(other.GetComponent<TuboPleurevacSuccion>());
        }
    }
}
