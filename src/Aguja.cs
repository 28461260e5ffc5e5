using UnityEngine;

public class Aguja : MonoBehaviour {
	
	public Syringe syringe;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any 2D trigger contact sets penetroPiel, and leaving any trigger clears it.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		syringe.penetroPiel = true;
	}

	void OnTriggerExit2D(Collider2D other){
		syringe.penetroPiel = false;
	}

}
