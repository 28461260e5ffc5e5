/*
 * Holds a minor fault, which is read-only once built. When the first task of Secuencia2 comes
 * right after the last task of Secuencia1, Score subtracts Penalizacion and shows Razon.
 */
using UnityEngine;

public class FaltaNoGrave {

	private SecuenciaObligada secuencia1, secuencia2;
	private int penalizacion;
	private string razon;

	public FaltaNoGrave(SecuenciaObligada sec1, SecuenciaObligada sec2, int pen, string razonP){

		secuencia1 = sec1;
		secuencia2 = sec2;
		penalizacion = pen;
		razon = razonP;
	}

	public SecuenciaObligada Secuencia1 {
		get{return secuencia1;}
	}

	public SecuenciaObligada Secuencia2 {
		get{return secuencia2;}
	}

	public int Penalizacion {
		get{return penalizacion;}
	}

	public string Razon {
		get{return razon;}
	}
}
