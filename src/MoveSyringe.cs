/*
 * Drags a syringe. Before penetroPiel it follows the mouse freely; afterward only the mouse's x
 * movement is used, and y is derived so the syringe slides along its own tilt.
 */
using UnityEngine;

public class MoveSyringe : MonoBehaviour
{
    public Camera cam;
    public Syringe syringe;
    public Rigidbody2D aguja;

    private bool vertical;
    private bool horizontal;
    private Vector3 posIni;
    private Vector3 posIniSyringe;

    void OnMouseDown()
    {
        posIni = cam.ScreenToWorldPoint(Input.mousePosition);
        posIniSyringe = transform.position;
    }

    void OnMouseDrag()
    {
        if(!syringe.penetroPiel)
        {
            Vector3 newPos = posIniSyringe;
            newPos.x -= posIni.x - cam.ScreenToWorldPoint(Input.mousePosition).x;
            newPos.y -= posIni.y - cam.ScreenToWorldPoint(Input.mousePosition).y;

            transform.position = newPos;
        }
        else
        {
            Vector3 newPos = posIniSyringe;
            float prevX = newPos.x;
            newPos.x -= posIni.x - cam.ScreenToWorldPoint(Input.mousePosition).x;
            // Example: at 30° rotation, an x step of 1 adds tan 30° ≈ 0.577 to y.
            newPos.y += (newPos.x - prevX) * Mathf.Tan(transform.rotation.eulerAngles.z * Mathf.Deg2Rad);

            transform.position = newPos;
        }

        // Resetting the reference points on each call makes every drag step relative to the
        // previous frame.
        posIni = cam.ScreenToWorldPoint(Input.mousePosition);
        posIniSyringe = transform.position;
    }

    void OnMouseUp()
    {
        posIni = transform.position;
        posIniSyringe = transform.position;
    }
}
