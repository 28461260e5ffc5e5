/*
 * Opens on mouse release. Abierto is set at once for the drainage task's score, then tweens dip
 * the holder 0.2, narrow its x scale to 0.37 and raise it back, 0.5 s each.
 */
using UnityEngine;
using DG.Tweening;

public class Sostenedor : MonoBehaviour
{
    private bool abierto;

    public bool Abierto
    {
        get { return abierto; }
    }

    private void Abrir()
    {
        abierto = true;
        float timeStep0 = 0.5f;
        float timeStep1 = 0.5f;
        transform.DOLocalMoveY(transform.localPosition.y - 0.2f, timeStep0);
        transform.DOScaleX(0.37f, timeStep1).SetDelay(timeStep0);
        transform.DOLocalMoveY(transform.localPosition.y, 0.5f).SetDelay(timeStep0 + timeStep1);
    }

    private void OnMouseUp()
    {
        Abrir();
    }
}
