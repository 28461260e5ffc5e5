/*
 * Lets the player drag a water beaker and, on touching the funnel (Embudo) or the suction control
 * cap (TapaControlSuccion), pours it once. The beaker tweens over the target, its water sprite
 * shrinks to nothing and it tweens back, while the target's Llenar is called. After pouring,
 * aguaEchada blocks both further dragging and a second pour.
 */
using UnityEngine;
using DG.Tweening;

public class BeakerAgua : MonoBehaviour
{
    public Camera cam;
    public Transform finalPosEmbudo;
    public Transform finalPosTapa;
    public SpriteRenderer agua;

    private Vector3 posIni;
    private Vector3 posIniObject;
    private bool aguaEchada;
    private Vector3 posInicial;

    // Start is called before the first frame update
    void Start()
    {
        posInicial = transform.position;
    }

    /// <summary>
    /// The new position is the position at mouse-down plus the mouse's world movement since then,
    /// so the grab offset is kept.
    /// </summary>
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
    }

    void OnMouseDrag()
    {
        if(!aguaEchada)
        {
            DragObject();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(!aguaEchada && other.GetComponent<Embudo>() != null)
        {
            EcharAguaEnEmbudo(other.GetComponent<Embudo>());
        }
        else if (!aguaEchada && other.GetComponent<TapaControlSuccion>() != null)
        {
            EcharAguaEnTapa(other.GetComponent<TapaControlSuccion>());
        }
    }

    void EcharAguaEnEmbudo(Embudo embudo)
    {
        EcharAgua(finalPosEmbudo);
        embudo.Llenar();
    }

    void EcharAguaEnTapa(TapaControlSuccion tapa)
    {
        EcharAgua(finalPosTapa);
        tapa.Llenar();
    }

    /// <summary>
    /// The beaker goes over the target, empties its water and goes back to where it started.
    /// </summary>
    void EcharAgua(Transform finalPos)
    {
        // The three tweens run in sequence through their delays: 0–1 s move, 1–2 s empty, 2–3 s
        // return.
        aguaEchada = true;
        float time = 1f;
        transform.DOMove(finalPos.position, time);
        agua.transform.DOScaleY(0f, time).SetDelay(time);
        transform.DOMove(posInicial, time).SetDelay(2 * time);
    }
}
