/*
 * Drives playback. PlayNextTask finds the PlaybackTask under tasksPrefab whose order is one past
 * currentOrder and plays it. AdvanceTaskLog scrolls "Grid - Tasks" up 110 units per step.
 * PlaybackTask calls both when an animation ends, so tasks run in order 0, 1, 2 and so on.
 */
using System.Linq;
using UnityEngine;

public class TaskPlaybackManager : MonoBehaviour
{
	public GameObject tasksPrefab;
    private int currentOrder = -1;

	void Start ()
	{
	}

	void Update ()
	{
	}

    public void AdvanceTaskLog()
    {
        GameObject grid = GameObject.Find("Grid - Tasks");
        TweenPosition tween = grid.GetComponent<TweenPosition>();

        // Each tween starts where the last one ended: with to.y at 0, one call tweens from 0 to
        // 110, and the next from 110 to 220.
        tween.from = new Vector3(tween.to.x, tween.to.y, tween.to.z);
        tween.to = new Vector3(tween.to.x, tween.to.y + 110, tween.to.z);
        tween.Play(true);
    }

    public void PlayNextTask()
    {
        PlaybackTask[] tasks = tasksPrefab.transform.GetComponentsInChildren<PlaybackTask>();
        for (int i = 0; i < tasks.Length; i++)
        {
            if (tasks[i].order == currentOrder + 1)
            {
                currentOrder += 1;

                GameObject taskObj = tasks[i].gameObject;
                InteractiveTask task = taskObj.GetComponent<InteractiveTask>();

                // This branch has no break, so the scan continues using the incremented
                // currentOrder.
                if(task != null){
                    StartInteractiveTask();
                }else{
                     tasks[i].Play();
                    break;
                }
            }
        }
    }

	private void StartInteractiveTask(){

	}
}
