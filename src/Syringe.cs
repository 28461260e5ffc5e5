/*
 * Shared syringe state, read and written by the drag, plunger and task scripts.
 */
using UnityEngine;

public class Syringe : MonoBehaviour
{
    public bool penetroPiel;
    public float liquidoRestante;
}
