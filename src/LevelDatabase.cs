/*
 * Builds the hard-coded rules for the levels "preeliminar" and "prueba", and returns null for any
 * other id. Tareas defines the tasks by id. SecuenciasObligadas looks those ids up in a fresh
 * Tareas dictionary, and SecuenciasFijas picks sequences by index from a fresh SecuenciasObligadas
 * list. Every call builds new objects, so two callers never share instances. Sequences must be
 * compared with Equals, not by reference. Score changes the lists it receives, so each caller
 * needs its own copy.
 */
using UnityEngine;
using System.Collections.Generic;

public static class LevelDatabase {

	static Dictionary<string, Tarea> tareas;

	/// <summary>
	/// Score walks this list in order and stops at the first fault that matches. So the order of
	/// the list decides which penalty applies when several faults could match.
	/// </summary>
	public static List<FaltaNoGrave> FaltasNoGraves(string levelId){

		if(levelId == "preeliminar"){
			List<SecuenciaObligada> secuenciasObligadas = SecuenciasObligadas(levelId);


			List<FaltaNoGrave> faltasNoGraves = new List<FaltaNoGrave>(){
				
			};

			faltasNoGraves.Reverse();


			return faltasNoGraves;
		}
		else{
			if(levelId == "prueba"){
				List<SecuenciaObligada> secuenciasObligadas = SecuenciasObligadas(levelId);


				List<FaltaNoGrave> faltasNoGraves = new List<FaltaNoGrave>(){
					
				};

				faltasNoGraves.Reverse();
				return faltasNoGraves;
			}
		}
		return null;
	}

	/// <summary>
	/// Index i of Secuencias and of Razones is the slot that Score reaches through its
	/// sequenceIndex. A null entry means that slot has no fixed requirement. In preeliminar, slot 2
	/// requires the current task to belong to the infiltrar-zona sequence.
	/// </summary>
	public static SecuenciaFija SecuenciasFijas(string levelId){

		if(levelId == "preeliminar"){
			List<SecuenciaObligada> secuenciasObligadas = SecuenciasObligadas(levelId);

			// Index 2 depends on the order of the Add calls in SecuenciasObligadas for this level.
			// Reordering those calls changes which sequence this slot requires.
			SecuenciaObligada[] secuencias = { 
				null,
				null,
				secuenciasObligadas[2],
			};
			
			string[] razones = {
				null,
				null,
				"No puedes anestesiar al paciente sin haber preparado las jeringas de la anestesia o sin haber hecho una pausa de seguridad para verificar que todo este bien.",
			};

			return new SecuenciaFija(secuencias,razones);
		}
		else{
			if(levelId == "prueba"){
				List<SecuenciaObligada> secuenciasObligadas = SecuenciasObligadas(levelId);

				SecuenciaObligada[] secuencias = {
					null,
					null,
					secuenciasObligadas[2],
				};
				
				string[] razones = {
					null,
					null,
					"Para meter el tubo y conectarlo al sistema de drenado, debes haber preparado el tubo y haber hecho una incision correcta en donde pueda pasar el tubo sin problema",
				};

				return new SecuenciaFija(secuencias,razones);
			}
		}
		return null;
	}

	/// <summary>
	/// Each sequence's reasons array has one entry fewer than its task array. Razones[i] explains
	/// the step from Tareas[i] to Tareas[i+1]. Sequences with a single task have no steps, so their
	/// arrays are empty.
	/// </summary>
	public static List<SecuenciaObligada> SecuenciasObligadas(string levelId){
		
		if(levelId == "preeliminar"){
			// The dictionary indexers below throw KeyNotFoundException if an id is missing from
			// Tareas for the same level.
			Dictionary<string, Tarea> tareas = Tareas(levelId);
			List<SecuenciaObligada> secuenciasObligadas = new List<SecuenciaObligada>();

			SecuenciaObligada s;

			s = new SecuenciaObligada(
			        new Tarea[]{
				tareas["armar-jeringa"],
			},
			        new string[]{
			}
			);
			secuenciasObligadas.Add(s);
			
			s = new SecuenciaObligada(
			        new Tarea[]{
				tareas["pausa-seguridad"],
			},
			        new string[]{
			}
			);
			secuenciasObligadas.Add(s);
			
			s = new SecuenciaObligada(
			        new Tarea[]{
				tareas["infiltrar-zona"],
			},
			        new string[]{
			}
			);
			secuenciasObligadas.Add(s);

			return secuenciasObligadas;
		}
		else{
			if(levelId == "prueba"){
				Dictionary<string, Tarea> tareas = Tareas(levelId);
				List<SecuenciaObligada> secuenciasObligadas = new List<SecuenciaObligada>();
				
				SecuenciaObligada s;
				
				s = new SecuenciaObligada(
					new Tarea[]{
						tareas["alistar-tubo"],
					},
					new string[]{
					}
				);
				secuenciasObligadas.Add(s);
				
				// For example, the task after hacer-incision must be disecar-pinza, and if it
				// isn't, Razones[0] is shown.
				s = new SecuenciaObligada(
					new Tarea[]{
						tareas["hacer-incision"],
						tareas["disecar-pinza"],
						tareas["disecar-dedo"],
					},
					new string[]{
						"Despues de hacer la incision sobre el paciente, debes disecar con un instrumento curvo.",
						"Luego de disecar con un instrumento curvo, debes disecar con el dedo para asegurar un camino sin obstrucciones."
					}
				);
				secuenciasObligadas.Add(s);
				
				s = new SecuenciaObligada(
					new Tarea[]{
						tareas["meter-tubo"],
						tareas["sistema-drenado"],
					},
					new string[]{
						"Luego de meter el tubo, debes conectarlo al sistema de drenado para que empiece a drenar."
					}
				);
				secuenciasObligadas.Add(s);
				
				return secuenciasObligadas;
			}
		}

		return null;
	}

	/// <summary>
	/// Tasks are keyed by Id, so a duplicate id makes Add throw. Each entry in Objetos names a
	/// child of the level animator's transform, and each id names an animator trigger.
	/// </summary>
	public static Dictionary<string, Tarea> Tareas (string levelId){
		if(levelId == "preeliminar"){
			Dictionary<string, Tarea> tareas = new Dictionary<string, Tarea>();
			
			Tarea t;
			
			t = new Tarea(
				"armar-jeringa",
				new string[]{
					"Jeringa",
					"TarroAnestesia",
				},
				false
			);
			tareas.Add(t.Id, t);
			
			t = new Tarea(
				"pausa-seguridad",
				new string[]{
					"Mano",
					"Tablet",
				},
				false
			);
			tareas.Add(t.Id, t);
			
			// Interactive tasks are built with a subclass and an empty object list.
			t = new TareaInfiltrarZona(
				"infiltrar-zona",
				new string[]{
					
				},
				true
			);
			tareas.Add(t.Id, t);

			return tareas;
		}else{
			if(levelId == "prueba"){
				Dictionary<string, Tarea> tareas = new Dictionary<string, Tarea>();
				
				Tarea t;
				
				t = new Tarea(
					"hacer-incision",
					new string[]{
						"Bisturi",
					},
					false
				);
				tareas.Add(t.Id, t);
				
				t = new Tarea(
					"disecar-pinza",
					new string[]{
						"Pinzas",
					},
					false
				);
				tareas.Add(t.Id, t);
				
				t = new TareaDisecarDedo(
					"disecar-dedo",
					new string[]{
						
					},
					true
				);
				tareas.Add(t.Id, t);
				
				t = new Tarea(
					"alistar-tubo",
					new string[]{
						"PinzasTuboMedio",
						"PinzasTuboPunta",
						"Tubo",
					},
					false
				);
				tareas.Add(t.Id, t);
				
				t = new TareaMeterTubo(
					"meter-tubo",
					new string[]{
						
					},
					true
				);
				tareas.Add(t.Id, t);
				
				t = new TareaSistemaDrenado(
					"sistema-drenado",
					new string[]{
						
					},
					true
				);
				tareas.Add(t.Id, t);
				
				return tareas;
			}
		}
		return null;
	}	

}
