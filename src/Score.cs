/*
 * Grades one slot of GameState.orderedTasks per CalculateScore call, keeping the score between 0
 * and 5. A broken order zeroes the score, and a minor fault subtracts its penalty. An empty slot
 * costs scoreDecrement, while a clean non-interactive task gains scoreIncrement. ScoreFeedback
 * then updates the face, the flash colour, the loss label and the score text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Score : MonoBehaviour {

	public UISprite face;
	public float score = 3;
	public UILabel perdiste;
	public Advisor advisor;
	public FeedbackScore feedbackScore;
	public float scoreIncrement = 1;
	public float scoreDecrement = 1;
	public UILabel labelScore;
	List<SecuenciaObligada> secsObligadas;
	List<FaltaNoGrave> faltasNoGraves;
	SecuenciaFija secsFijas;
	Dictionary<string, Tarea> tareas;
	int taskIndex = 0;
	int sequenceIndex = 0;
	float prevScore;
	int secMaxLength = 0;
	int indexLastSecIncrement;

	SecuenciaObligada secAnterior;
	int indexTarSecAnterior;


	// Use this for initialization
	void Start () {
		prevScore = score;
		secsObligadas = LevelDatabase.SecuenciasObligadas(GameState.levelId);
		faltasNoGraves = LevelDatabase.FaltasNoGraves(GameState.levelId);
		secsFijas = LevelDatabase.SecuenciasFijas(GameState.levelId);
		tareas = LevelDatabase.Tareas(GameState.levelId);

		CalculateSequenceMaxLength();

		labelScore.text = "" + score;
	}

	void CalculateSequenceMaxLength(){
		secMaxLength = 0;
		foreach(SecuenciaObligada sec in secsObligadas){
			secMaxLength = Mathf.Max(sec.Tareas.Length, secMaxLength);
		}
	}
	
	public bool CalculateScore( ) {

		string razon = null;
		string taskId = GameState.orderedTasks[taskIndex];
		SecuenciaObligada secuencia = null;
		bool hayRazon = false;

		// Checks the sequence matched on the previous call. If it has a next task and this slot
		// holds a different one, the step was broken.
		if(secAnterior != null && indexTarSecAnterior+1 < secAnterior.Tareas.Length 
			&& secAnterior.Tareas[indexTarSecAnterior+1].Id != GameState.orderedTasks[taskIndex]){

			razon = secAnterior.Razones[indexTarSecAnterior];
			score = 0;
			hayRazon = true;
		}
		else{
			secAnterior = null;
			indexTarSecAnterior = 0;
		}

		foreach(SecuenciaObligada s in secsObligadas){
			for(int i = 0; i < s.Tareas.Length; i++){
				
				if(s.Tareas[i].Id == taskId){
					secuencia = s;
					secAnterior = s;
					indexTarSecAnterior = i;
					// Checks the other direction: a task inside a sequence must follow its own
					// predecessor. In prueba, disecar-pinza after anything but hacer-incision
					// gives Razones[0].
					if(taskIndex > 0 && i > 0 && s.Tareas[i-1].Id != GameState.orderedTasks[taskIndex-1]){
						razon = s.Razones[i-1];
						score = 0;
						hayRazon = true;
					}
				}
			}
		}
		
		foreach(FaltaNoGrave f in faltasNoGraves){
			// The first task has no previous task, so it can't follow Secuencia1.
			bool terminaSec1 = taskIndex > 0 && f.Secuencia1.Tareas[f.Secuencia1.Tareas.Length-1].Id == GameState.orderedTasks[taskIndex-1];
			if(f.Secuencia2.Tareas[0].Id == taskId && terminaSec1){
				razon = f.Razon;
				score -= f.Penalizacion;
				if(score < 0){
					score = 0;
				}
				hayRazon = true;
				break;
			}
		}

		if(secsFijas.Secuencias[sequenceIndex] != null){
			bool checkSecFija = false;
			if(secuencia == null){
				checkSecFija = true;
			}
			else{
				// Equals compares joined task ids, because the fixed sequences are separate
				// instances.
				bool eq = secuencia.Equals(secsFijas.Secuencias[sequenceIndex]);
				if(!eq){
					checkSecFija = true;
				}
			}
			if(checkSecFija){
				razon = secsFijas.Razones[sequenceIndex];
				score = 0;
				hayRazon = true;
			}
		}

		if(GameState.orderedTasks[taskIndex] != null){
			if(!hayRazon && !tareas[GameState.orderedTasks[taskIndex]].Interactiva){
				score += scoreIncrement;
				
				if(score > 5){
					score = 5;
				}
			}
		}
		else
		{
			score -= scoreDecrement;
			if(score < 0){
				score = 0;
			}
		}
		
		if(GameState.orderedTasks[taskIndex] == null && razon==null){
			razon = "No pusiste ninguna tarea.";
		}
		
		if(razon != null){
			advisor.ShowText(razon);
		}
		
		ScoreFeedback();

		Debug.Log("Score: "+score);

		// A finished sequence is removed so its tasks no longer match in later slots, and the
		// period below is recalculated.
		if(secuencia != null && secuencia.Tareas[secuencia.Tareas.Length-1].Id == taskId){
			sequenceIndex++;
			indexLastSecIncrement = taskIndex + 1;
			secsObligadas.Remove(secuencia);
			CalculateSequenceMaxLength();
		}
		else{
			// Otherwise the fixed slot advances every secMaxLength slots. For example, with a
			// length of 3 and indexLastSecIncrement 0, taskIndex 2 gives (2-0+1)%3 = 0.
			if((taskIndex - indexLastSecIncrement + 1) % secMaxLength == 0){
				indexLastSecIncrement = taskIndex + 1;
				sequenceIndex++;
			}
		}
		
		taskIndex++;


		return (razon != null);
	}

	public void ScoreFeedback(){
		if(score > 5){
			score = 5;
		}
		// The face changes only when the whole-number part moves. From 3.0 to 2.5 the floors are 3
		// and 2, so cara2 shows.
		if(Mathf.Abs(Mathf.Floor(score) - Mathf.Floor(prevScore)) >= 1){
			if(score == 5){
				face.spriteName = "cara5";
			}
			else if(score < 5 && score >= 4){
				face.spriteName = "cara4";
			}
			else if(score < 4 && score >= 3){
				face.spriteName = "cara3";
			}
			else if(score < 3 && score >= 2){
				face.spriteName = "cara2";
			}
			else if(score < 2){
				face.spriteName = "cara1";
			}
			StartCoroutine("FaceChange");
		}

		if(score - prevScore > 0){
			feedbackScore.ScoreUp();
		}
		else if(score - prevScore < 0){
			feedbackScore.ScoreDown();
		}

		if(score <= 0){
			perdiste.gameObject.SetActive(true);
		}
		
		prevScore = score;
		labelScore.text = ""+score;
	}

	IEnumerator FaceChange(){
		float t = 0;
		while(t<=1){
			face.fillAmount = t;
			yield return null;
			t+= Time.deltaTime;
		}
		face.fillAmount = 1;
	}
}
