/*
 * Tracks how one infiltration zone was anesthetized. Trigger callbacks record whether the needle
 * tip ("punta") is inside, and for the wheel zone whether "tubo-jeringa" is inside.
 * InyectarAnestesia then updates the zone's flags and fades its sprite in. The static entroARueda
 * is shared by every instance, so the wheel zone's trigger events decide how the other zones are
 * judged.
 */
using UnityEngine;

public class AnesthetizedZone : MonoBehaviour
{
    public bool esLaRueda;
    public bool zonaConPequena;
    public bool llegoConRueda;

    private bool enZona;
    private static bool entroARueda = false;
    // Start is called before the first frame update
    void Start()
    {
        // Each zone starts with only the flag that does not concern it set true, so the wheel is
        // judged on zonaConPequena and the others on llegoConRueda; the sprite starts fully
        // transparent.
        zonaConPequena = false;
        llegoConRueda = false;

        if (esLaRueda)
        {
            llegoConRueda = true;
        }
        else
        {
            zonaConPequena = true;
        }

        Color c = GetComponent<SpriteRenderer>().color;
        c.a = 0f;
        GetComponent<SpriteRenderer>().color = c;
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.name == "punta")
        {
            enZona = true;
        }
        if (esLaRueda && coll.gameObject.name == "tubo-jeringa")
        {
            entroARueda = true;
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.name == "punta")
        {
            enZona = false;
        }
        if (esLaRueda && coll.gameObject.name == "tubo-jeringa")
        {
            entroARueda = false;
        }
    }

    public void InyectarAnestesia(float cantidad, string tipoJeringa)
    {
        if (enZona)
        {
            Color c = GetComponent<SpriteRenderer>().color;
            // Any injection with another syringe type clears the wheel flag. A small syringe only
            // sets it while the sprite is still transparent, so the small one must make the first
            // injection, and a later large one still cancels it.
            if (esLaRueda && (tipoJeringa != "pequena"))
            {
                zonaConPequena = false;
                Debug.Log("false - zonaConPequena");
            }
            else if (esLaRueda && (tipoJeringa == "pequena") && (c.a <= 0f))
            {
                zonaConPequena = true;
                Debug.Log("true - zonaConPequena");
            }

            // Same rule for the other zones: injecting while the tube is outside the wheel clears
            // the flag, and it is only set on the first injection made with the tube inside it.
            if (!esLaRueda && !entroARueda)
            {
                llegoConRueda = false;
                Debug.Log("false - llegoConRueda");
            }
            else if (!esLaRueda && entroARueda && (c.a <= 0f))
            {
                llegoConRueda = true;
                Debug.Log("true - llegoConRueda");
            }

            // Example: alpha 0.9 plus cantidad 0.3 is capped at 1.
            c.a += cantidad;
            c.a = Mathf.Min(1f, c.a);
            GetComponent<SpriteRenderer>().color = c;
        }
    }
}
