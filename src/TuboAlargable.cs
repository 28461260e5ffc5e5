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

			Vector2 centro = new Vector2(objectPos.x, objectPos.y);
			Vector2 mouse1 = new Vector2(posIni.x, posIni.y);
			Vector2 mouse2 = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

			// Both mouse positions are taken relative to the object's centre, so the rotation is
			// about the centre.
			Vector2 dirAnterior = mouse1-centro;
			Vector2 dirActual = mouse2-centro;

			//calcular angulo
			float theta = Vector2.Angle (dirAnterior,dirActual); 
			float theta0 = Vector2.Angle(dirAnterior, Vector2.right);
			// Rotates both vectors so dirAnterior lies along +x. The sign of dirActual's angle then
			// tells the turn direction.
			if (dirAnterior.y < 0) { 
				dirActual = Vector2Extension.Rotate (dirActual, theta0);
				dirAnterior = Vector2Extension.Rotate (dirAnterior, theta0);
			} else { 
				dirActual = Vector2Extension.Rotate (dirActual, -theta0);
				dirAnterior = Vector2Extension.Rotate (dirAnterior, -theta0);
			} 

			float anguloConSigno = Mathf.Atan2 (dirActual.y, dirActual.x) * Mathf.Rad2Deg; 

			// No movement gives a zero angle even when Vector2.Angle has rounding error.
			if (dirActual == dirAnterior) {
				theta = 0;
			}
			if(anguloConSigno < 0){ 
				theta = -theta;
			}
			//rotar
			transform.localRotation =Quaternion.Euler(new Vector3 (0, 0, transform.localRotation.eulerAngles.z+theta));
		
			if (dirActual != dirAnterior){
				// Scales the length by the ratio of the new distance to the old one. After
				// alignment dirAnterior.x is dirAnterior's length; for example 100 to 150 px
				// multiplies Y scale by 1.5.
				transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y * (dirActual.magnitude / dirAnterior.x), transform.localScale.z);
			}

			posIni = Input.mousePosition;
		}
	}

}
