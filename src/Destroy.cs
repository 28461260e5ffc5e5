/*
 * Destroys the GameObject this component is attached to, when called.
 */
using UnityEngine;

public class Destroy : MonoBehaviour 
{
    public void DestroyObject()
    {
        Object.Destroy(gameObject);
    }
}
