/*
 * Handles the plunger of a syringe. Before skin penetration, dragging it aims the whole syringe at
 * the mouse. Afterward it slides along the needle between its start distance and maxDistAdentro,
 * and each push shrinks the anestesia sprite, recomputes liquidoRestante and injects into every
 * tagged zone. When the liquid is gone it asks ControllerInfiltrarZona to check whether the task
 * is finished.
 */
using UnityEngine;

public class RotateSyringe : MonoBehaviour
{
    public Camera cam;
    public Syringe syringe;
    public SpriteRenderer anestesia;
    public ControllerInfiltrarZona controller;

    public string tipoJeringa;
    public float maxDistAdentro = -1.320281f;

    private Vector3 posIni;
    private Vector3 posIniSyringe;
    private float maxDistSalido;
    private float maxXAnes;
    private float xAnesInicial;

    private void Awake()
    {
        // The starting plunger-to-syringe distance is the farthest the plunger may be pulled out.
        // liquidoRestante starts at 1 because the sprite's position still equals xAnesInicial.
        maxDistSalido = Vector3.Distance(transform.position, syringe.transform.position);
        maxXAnes = anestesia.bounds.extents.x + anestesia.transform.localPosition.x;
        xAnesInicial = anestesia.transform.localPosition.x;
        syringe.liquidoRestante = (maxXAnes - anestesia.transform.localPosition.x) / (maxXAnes - xAnesInicial);
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown()
    {
        posIni = cam.ScreenToWorldPoint(Input.mousePosition);
        posIniSyringe = transform.position;
    }

    void OnMouseDrag()
    {
        if(!syringe.penetroPiel)
        {
            Vector2 syringePos = new Vector2(syringe.transform.position.x, syringe.transform.position.y);
            Vector2 mousePos = new Vector2(cam.ScreenToWorldPoint(Input.mousePosition).x, cam.ScreenToWorldPoint(Input.mousePosition).y);
            Vector2 diff = mousePos - syringePos;
            // Atan2(x, y) measures the angle from the up axis. Example: a mouse straight above
            // gives z = -90, and straight right gives z = -180.
            float angle = Mathf.Atan2(diff.x, diff.y);

            syringe.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90 - Mathf.Rad2Deg * angle));
        }
        else
        {
            Vector3 newPos = posIniSyringe;
            float prevXAgujaSyringe = transform.localPosition.x;
            float prevX = newPos.x;
            float prevY = newPos.y;
            newPos.x -= posIni.x - cam.ScreenToWorldPoint(Input.mousePosition).x;
            newPos.y += (newPos.x - prevX) * Mathf.Tan(transform.rotation.eulerAngles.z * Mathf.Deg2Rad);

            // The distance check runs on the candidate position, and the maxDistAdentro check on
            // the local x after applying it. Either failure puts back the previous position.
            if (Vector3.Distance(newPos, syringe.transform.position) > maxDistSalido)
            {
                newPos.x = prevX;
                newPos.y = prevY;
            }

            transform.position = newPos;

            if (transform.localPosition.x > maxDistAdentro)
            {
                newPos.x = prevX;
                newPos.y = prevY;
            }

            transform.position = newPos;

            float newXAgujaSyringe = transform.localPosition.x;
            if ((newXAgujaSyringe - prevXAgujaSyringe) > 0)
            {
                Vector3 tmpScale = anestesia.transform.localScale;
                Vector3 tmpPos = anestesia.transform.localPosition;
                // The sprite's width shrinks by the distance pushed and its centre moves half that
                // distance, so one edge stays put while the other closes in.
                tmpScale.x *= (anestesia.bounds.size.x - (newXAgujaSyringe - prevXAgujaSyringe)) / anestesia.bounds.size.x;
                tmpScale.x = Mathf.Max(0f, tmpScale.x);
                anestesia.transform.localScale = tmpScale;

                tmpPos.x += (newXAgujaSyringe - prevXAgujaSyringe) / 2f;
                tmpPos.x = Mathf.Min(tmpPos.x, maxXAnes);
                anestesia.transform.localPosition = tmpPos;

                if (syringe.liquidoRestante > 0f)
                {
                    // Example: with xAnesInicial 0 and maxXAnes 0.5, a centre at 0.1 gives (0.5 -
                    // 0.1) / 0.5 = 0.8 left.
                    syringe.liquidoRestante = (maxXAnes - anestesia.transform.localPosition.x) / (maxXAnes - xAnesInicial);

                    GameObject[] zonas = GameObject.FindGameObjectsWithTag("ZonaInfiltrar");
                    foreach (GameObject z in zonas)
                    {
                        float fraccionRecorrido = (newXAgujaSyringe - prevXAgujaSyringe) / (maxXAnes - xAnesInicial);
                        // Every zone receives the call, but only a zone with the needle tip inside
                        // changes.
                        z.GetComponent<AnesthetizedZone>().InyectarAnestesia(fraccionRecorrido * 4, tipoJeringa);
                    }
                }

                if (syringe.liquidoRestante <= 0f) {
                    controller.CheckTaskFinished();
                }
            }
        }

        posIni = cam.ScreenToWorldPoint(Input.mousePosition);
        posIniSyringe = transform.position;
    }

    void OnMouseUp()
    {
        posIni = transform.position;
        posIniSyringe = transform.position;
    }
}
