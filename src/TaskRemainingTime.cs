using UnityEngine;

/// <summary>
/// Countdown that updates a mm:ss label and a slider, and calls onTimeUp once time runs out.
/// </summary>
public class TaskRemainingTime : MonoBehaviour {

	public UILabel timeLabel;
	public int countDownSeconds;
	private float startTime;
	private float remainingSeconds;
	private int roundedRemainingSeconds;
	private int displaySeconds;
	private int displayMinutes;
	public delegate void TimeUpHandler();
	public TimeUpHandler onTimeUp;

	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}

	public void StartTimer(){
		startTime = Time.time;
	}

	// Update is called once per frame
	void Update () {
		
		float elapsedTime = Time.time - startTime;
		
		remainingSeconds = countDownSeconds - elapsedTime;

		if(remainingSeconds <= 0 && onTimeUp != null){
			// Called once after expiry; the next task's InitTarea sets it again.
			onTimeUp();
			onTimeUp = null;
		}
		
		// Ceiling shows 0:01 until the time fully runs out; after that values go negative.
		roundedRemainingSeconds = Mathf.CeilToInt(remainingSeconds);
		displaySeconds = roundedRemainingSeconds % 60;
		displayMinutes = roundedRemainingSeconds / 60;
		
		timeLabel.text = displayMinutes.ToString("00")+":"+displaySeconds.ToString("00");

		GetComponent<UISlider>().value = remainingSeconds/countDownSeconds;  
	}
}
