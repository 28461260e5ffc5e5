/*
 * Counts down countDownSeconds from Start. It shows the remaining time as MM:SS and sets the
 * slider to the remaining fraction. On every frame once time has run out, it calls
 * LoadTaskPlayback for levelId.
 */
using UnityEngine;

public class RemainingTime : MonoBehaviour {

	public UILabel timeLabel;
	public int countDownSeconds;
	public GameState gameState;
	public string levelId;

	private float startTime = 0;
	private float remainingSeconds;
	private int roundedRemainingSeconds;
	private int displaySeconds;
	private int displayMinutes;
	
	void Start () {
		startTime = Time.time;
	}

	void Update () {
		float currentTime = Time.time-startTime;
		remainingSeconds= countDownSeconds - currentTime;
		if(remainingSeconds <= 0){
			gameState.LoadTaskPlayback(levelId);
		}
		// Rounded up, so 61.2 s left gives 62, shown as 01:02.
		roundedRemainingSeconds = Mathf.CeilToInt(remainingSeconds);
		displaySeconds = roundedRemainingSeconds % 60;
		displayMinutes = roundedRemainingSeconds / 60;
		timeLabel.text = displayMinutes.ToString("00") + ":" + displaySeconds.ToString("00"); 
		GetComponent<UISlider>().value = remainingSeconds / countDownSeconds;
	}

}
