/*
 * Plays the level's ordered tasks one slot at a time. PlayNextTask scrolls the task grid, and
 * FinishTween then has Score grade the slot and plays the task's animation. TaskPlaybackEnd hides
 * that task's objects and moves on, unless a reason is showing. PlayBackManager's taskIndex and
 * Score's taskIndex are separate counters. They stay in step because each slot calls
 * CalculateScore exactly once.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayBackManager : MonoBehaviour {

	public Score score;
	public Animator levelAnimator;
	public UIGrid taskGrid;
	public Transform labelTareaInteractiva;
	public Advisor advisor;
	public UIButton botonReiniciar;
	float tweenUpDuration = 0.7f;
	float upMoveDistance = 118;
	int taskIndex = 0;
	Dictionary<string, Tarea> tareas;
	bool hayRazon;

	void Start () {
		tareas = LevelDatabase.Tareas(GameState.levelId);
		foreach(Tarea tarea in tareas.Values)
		{
			tarea.DeactivateObjects(levelAnimator.transform);
		}
	}

	void TaskPlaybackEnd () {

		// FinishTween has already advanced taskIndex, so taskIndex-1 is the slot that just played.
		if(GameState.orderedTasks[taskIndex-1] != null){
			Tarea task = tareas[GameState.orderedTasks[taskIndex-1]];
			task.DeactivateObjects(levelAnimator.transform);
			if(!hayRazon){
				PlayNextTask();
			}
		}
		else{
			if(!hayRazon){
				PlayNextTask();
			}
		}
	}

	public void PlayNextTask(){
		if(score.score>0){

			// Row n sits at y = -121 + (n+1)*118. For example, taskIndex 0 moves the grid to -3
			// and taskIndex 1 moves it to 115.
			Vector3 newPos = new Vector3(0, -121f + ((taskIndex+1) * upMoveDistance), 0);
			TweenPosition tween = TweenPosition.Begin(taskGrid.gameObject, tweenUpDuration, newPos);
			EventDelegate.Add(tween.onFinished, FinishTween);
		}
	}

	public void FinishInteractiveTask(float scoreT, string razon){
		score.score += scoreT;
		score.ScoreFeedback();
		if(razon != null)
			advisor.ShowText(razon);
		else
			PlayNextTask();
	}

	void FinishTween(){
		if(taskIndex < GameState.orderedTasks.Length){
			if(GameState.orderedTasks[taskIndex] != null){
				Tarea task = tareas[GameState.orderedTasks[taskIndex]];
				// A true result means a reason is on screen. That stops TaskPlaybackEnd from
				// chaining to the next task.
				hayRazon = score.CalculateScore();

				if(score.score>0){
					if(task.Interactiva){
						labelTareaInteractiva.gameObject.SetActive(true);
					}
					task.Play(levelAnimator.transform);	
					taskIndex++;
				}

			}
			else{
				hayRazon = score.CalculateScore();
				taskIndex++;
				TaskPlaybackEnd();
			}
		}
		else{
			botonReiniciar.gameObject.SetActive(true);
		}
	}
}
