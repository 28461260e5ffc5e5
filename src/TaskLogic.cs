/*
 * Stores valid task sequences as nested Hashtables keyed by task id, where a string leaf is the
 * outcome id. LoadGameDatabase must run before LoadOutcomeId, which walks one level per list
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
public static class TaskLogic
{

	public static Hashtable possibleOutcomes;

	public static void LoadGameDatabase ()
	{
		possibleOutcomes = new Hashtable();

		possibleOutcomes["task-incision"] = new Hashtable();
		((Hashtable)possibleOutcomes["task-incision"])["task-disecar-pinza"] = new Hashtable();
		((Hashtable)((Hashtable)possibleOutcomes["task-incision"])["task-disecar-pinza"])["task-disecar-dedo"] = new Hashtable();
		((Hashtable)((Hashtable)((Hashtable)possibleOutcomes["task-incision"])["task-disecar-pinza"])["task-disecar-dedo"])["task-alistar-tubo"] = new Hashtable();

		((Hashtable)((Hashtable)((Hashtable)((Hashtable)possibleOutcomes["task-incision"])["task-disecar-pinza"])["task-disecar-dedo"])["task-alistar-tubo"])["task-meter-tubo"] = "outcome-perfect-order";
	}

	/// <summary>
	/// Given incision, disecar-pinza, disecar-dedo, alistar-tubo and meter-tubo, it descends four
	/// tables and the fifth entry yields "outcome-perfect-order". An unknown id, an empty list, or
	/// a list that ends before a leaf gives null.
	/// </summary>
	public static string LoadOutcomeId (List<string> list)
	{
		Hashtable ht = possibleOutcomes;
		string value = null;
		
		for (int i=0; i<list.Count; i++)
		{
			if (ht[list[i]] == null)
			{
				break;
			}
			// The type is compared with string's type to tell a leaf from a deeper table.
			if (ht[list[i]].GetType().Equals(string.Empty.GetType()))
			{
				value = (string) ht[list[i]];
				break;
			}		
			ht = (Hashtable) ht[list[i]]; 
		}
		return value;
		
	}
}
