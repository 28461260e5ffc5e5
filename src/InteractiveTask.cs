/*
 * Empty marker component; its presence makes PlayNextTask take the interactive branch.
 */
using UnityEngine;

public class InteractiveTask: MonoBehaviour
{
	void Start ()
	{
	}

	void Update ()
	{
	}

}
