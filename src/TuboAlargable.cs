using UnityEngine;

/// <summary>
/// Tube the learner rotates and stretches by dragging around its own screen-space centre until it
/// is marked conectado.
/// </summary>
public class TuboAlargable : MonoBehaviour {

	public Camera cam;
	public bool conectado;
	Vector3 posIni;


	// Use this for initialization
	void Start () {
		conectado = false;
	}
	
	void OnMouseDown () {
		// The drag baseline; it is moved to the current mouse after each drag step so changes are
		// incremental.
		posIni = Input.mousePosition;

	}

	void OnMouseDrag(){
		if(!conectado){
			Vector3 objectPos = cam.WorldToScreenPoint(transform.position);

			Vector2 centro = new Vector3(objectPos.x, objectPos.y);
			Vector2 mouse1 = new Vector3(posIni.x, posIni.y);
			Vector2 mouse2 = new Vector3 (Input.mousePosition.x, Input.mousePosition.y);

			// Both mouse positions are taken relative to the object's centre, so the rotation is
			// about the centre.
			Vector2 q5 = mouse1-centro;
			Vector2 q6 = mouse2-centro;

			//calcular angulo
			float theta = Vector2.Angle (q5,q6); 
			float theta0 = Vector2.Angle(q5, Vector2.right);
			// Rotates both vectors so q5 lies along +x. The sign of q6's angle then tells the turn
			// direction.
			if (q5.y < 0) { 
				q6 = Vector2Extension.Rotate (q6, theta0);
				q5 = Vector2Extension.Rotate (q5, theta0);
			} else { 
				q6 = Vector2Extension.Rotate (q6, -theta0);
				q5 = Vector2Extension.Rotate (q5, -theta0);
			} 

			float thetacero = Mathf.Atan2 (q6.y, q6.x) * Mathf.Rad2Deg; 

			// No movement gives a zero angle even when Vector2.Angle has rounding error.
			if (q6 == q5) {
				theta = 0;
			}
			if(thetacero < 0){ 
				theta = -theta;
			}
			//rotar
			transform.localRotation =Quaternion.Euler(new Vector3 (0, 0, transform.localRotation.eulerAngles.z+theta));
		
			if (q6 != q5){
				// Scales the length by the ratio of the new distance to the old one. After
				// alignment q5.x is q5's length; for example 100 to 150 px multiplies Y scale by
				// 1.5.
				transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y * (q6.magnitude / q5.x), transform.localScale.z);
			}

			posIni = Input.mousePosition;
		}
	}

}
