/*
 * Plays one task's animation during playback and hands control back to TaskPlaybackManager when it
 * ends. Play moves the object to the "Default" layer and starts either the Animator, by setting
 * "Anim", or the next legacy Animation clip. Update watches for the animation to start and then
 * end; it then hides the object on the "Hidden" layer, advances the task log and asks the manager
 * for the next task. The started flag links the two: a finish counts only after a start has been
 * seen.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaybackTask : MonoBehaviour
{
    /// <summary>
    /// Compared by PlayNextTask with the manager's counter, which picks tasks in ascending order
    /// starting at 0.
    /// </summary>
    public int order;
    /// <summary>
    /// Index of the last clip played, with -1 meaning none; Play starts index currentAnim + 1.
    /// </summary>
    public int currentAnim = -1;
    private bool started = false;

    private List<string> clips;
    
    void Start()
    {
        // Clip names are stored in the Animation's enumeration order, which is the order Play
        // steps through them.
        clips = new List<string>();
        Animation currentAnimation = GetComponent<Animation>();
        if (currentAnimation != null)
        {
            foreach (AnimationState state in animation)
            {
                clips.Add(state.name);
            }
        }
    }

    void Update()
    {
        Animator anim = GetComponent<Animator>();
        if (anim != null)
        {
            //animation started
            if (anim.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Run") && anim.GetBool("Anim") && this.gameObject.layer == 0)
            {
                started = true;
            }

            //animation finished
            if (anim.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Idle") && anim.GetBool("Anim") && this.gameObject.layer == 0 && started)
            {
                // Clearing started and "Anim" makes this finish branch run only once per Play.
                started = false;
                ChangeLayersRecursively(this.gameObject.transform, "Hidden");
                anim.SetBool("Anim", false);

                TaskPlaybackManager logManager = GameObject.Find("PlaybackManager").GetComponent<TaskPlaybackManager>();
                logManager.AdvanceTaskLog();
                logManager.PlayNextTask();
            }
        }

        Animation currentAnimation = GetComponent<Animation>();
        if (currentAnimation != null)
        {
            if (currentAnimation.isPlaying)
            {
                started = true;
            }

            if (started && !currentAnimation.isPlaying)
            {
                // For example, with 3 clips: after clip 0, currentAnim 0 < 2 plays clip 1. After
                // clip 2, currentAnim is 2, so the object is hidden and the next task begins.
                if (currentAnim < (currentAnimation.GetClipCount() - 1))
                {
                    // The log advances once per clip, not just once per task.
                    TaskPlaybackManager logManager = GameObject.Find("PlaybackManager").GetComponent<TaskPlaybackManager>();
                    logManager.AdvanceTaskLog();
                    Play();
                }
                else
                {

                    started = false;
                    ChangeLayersRecursively(this.gameObject.transform, "Hidden");

                    TaskPlaybackManager logManager = GameObject.Find("PlaybackManager").GetComponent<TaskPlaybackManager>();
                    logManager.AdvanceTaskLog();
                    logManager.PlayNextTask();
                }

            }
            
        }
    }

    public void ChangeLayersRecursively(Transform trans, string name)
    {
        trans.gameObject.layer = LayerMask.NameToLayer(name);
        foreach (Transform child in trans)
        {
            ChangeLayersRecursively(child, name);
        }
    }

    public void Play()
    {
        Animator anim = GetComponent<Animator>();
        if (anim != null)
        {
            ChangeLayersRecursively(this.gameObject.transform, "Default");
            anim.SetBool("Anim", true);
        }

        Animation currentAnimation = GetComponent<Animation>();
        if (currentAnimation != null)
        {
            ChangeLayersRecursively(this.gameObject.transform, "Default");
            int index = 0;
            // Linear scan for position currentAnim + 1; if that is past the last clip, nothing
            // plays.
            foreach(string clip in clips){
                if(index == currentAnim + 1){
                    currentAnimation.Play(clip);
                    currentAnim += 1;
                    break;
                }
                index += 1;
            }
        }
    }
	
}
