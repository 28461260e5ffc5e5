/*
 * Shows and hides a speech panel with NGUI tweens. Start hides it by setting both alphas to 0 and
 * shrinking it to 1% scale. ShowText fades and grows the panel first, then fades its label in.
 * HideText reverses that order: the label fades out first, then the panel fades and shrinks.
 */
using UnityEngine;

public class Advisor : MonoBehaviour {

	public UILabel labelText;
	EventDelegate edShow, edHide;

	// Use this for initialization
	void Start () {

		GetComponent<UISprite> ().alpha = 0;
		transform.localScale = new Vector3(0.01f,0.01f,0.01f);
		labelText.alpha = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowText(string text){
		labelText.text = text;

		TweenAlpha.Begin( gameObject, 0.1f, 1);
		TweenScale tc  = TweenScale.Begin( gameObject, 0.3f, new Vector3(1,1,1));
		// The label fades in only after the 0.3 s scale tween finishes. The delegate is kept so
		// FinishShowText can clear it and not run again when this tween finishes later.
		edShow = EventDelegate.Add (tc.onFinished, FinishShowText);
	}

	void FinishShowText(){
		TweenAlpha.Begin( labelText.gameObject, 0.3f, 1);
		edShow.Clear();
	}

	public void HideText(){
		TweenAlpha ta  = TweenAlpha.Begin( labelText.gameObject, 0.3f, 0);
		edHide = EventDelegate.Add (ta.onFinished, FinishHideText);
	}

	void FinishHideText(){
		TweenAlpha.Begin( gameObject, 0.5f, 0);
		TweenScale.Begin( gameObject, 0.3f, new Vector3(0.01f,0.01f,0.01f));
		edHide.Clear();
	}
}
