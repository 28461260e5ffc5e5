/*
 * Flashes the attached sprite green or red through its TweenAlpha. The ScoreUp and ScoreDown
 * methods set the colour and play the tween forward. When it finishes, the tween plays back once,
 * and then the sprite is left fully transparent.
 */
using UnityEngine;

public class FeedbackScore : MonoBehaviour {

	TweenAlpha tweenAlpha;
	UISprite sprite;
	public Color colorBien,colorMal;
	EventDelegate ed;

	// Use this for initialization
	void Start () {
		tweenAlpha = GetComponent<TweenAlpha>();
		sprite = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ScoreUp(){
			sprite.color = colorBien;
			ed = EventDelegate.Add (tweenAlpha.onFinished, ContinueTween);
			tweenAlpha.Play();
	}
	
	public void ScoreDown(){
			sprite.color = colorMal;
			ed = EventDelegate.Add (tweenAlpha.onFinished, ContinueTween);
			tweenAlpha.Play();
	}

	/// <summary>
	/// This swaps the finish callback before Toggle plays the tween in reverse. Without the swap,
	/// ContinueTween would run again on the reverse finish and loop the flash forever.
	/// </summary>
	void ContinueTween(){
		ed.Clear();
		ed = EventDelegate.Add (tweenAlpha.onFinished, StopTween);
		tweenAlpha.Toggle();
	}

	void StopTween(){
		ed.Clear();
		Color c = sprite.color;
		c.a = 0; 
		sprite.color = c;
	}
}
