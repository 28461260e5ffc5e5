/*
 * Pairs an array of required sequences with a parallel array of reasons, both indexed by slot.
 */
using UnityEngine;

public class SecuenciaFija {

	private SecuenciaObligada[] secuencias;
	private string[] razones;

	public SecuenciaFija(SecuenciaObligada[] secuenciasP, string[] razonesP){
		secuencias = secuenciasP;
		razones = razonesP;
	}

	public SecuenciaObligada[] Secuencias {
		get{return secuencias;}
	}

	public string[] Razones {
		get{return razones;}
	}
}
