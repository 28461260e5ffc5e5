/*
 * Empty marker component that TuboPaciente looks for when connecting its tube.
 */
using UnityEngine;

public class TuboPleurevacPaciente : MonoBehaviour {

}
