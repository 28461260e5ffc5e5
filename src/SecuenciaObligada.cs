/*
 * Ordered group of tasks with a reason for each step between them. Equality compares an id built
 * by joining the task ids with "|", so separately built sequences with the same tasks are equal.
 */
using UnityEngine;
using System;

public class SecuenciaObligada : IEquatable<SecuenciaObligada> {

	private Tarea[] tareas;
	private string[] razones;
	private string id;

	public SecuenciaObligada(Tarea[] tareasP, string[] razonesP){
		tareas = tareasP;
		razones = razonesP;
		id = "";
		foreach(Tarea t in tareas){
			id += t.Id+"|";
		}
	}

	public Tarea[] Tareas {
		get{return tareas;}
	}

	public string[] Razones {
		get{return razones;}
	}

	public bool Equals(SecuenciaObligada sec){
		if(sec!=null)
		return sec.id == id;
		return false;
	}
}
