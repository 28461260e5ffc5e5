/*
 * A draggable task that snaps onto SnapSurface tiles; a click flips a hidden card widget out of it
 * to fill the screen, and back. OnDragDropRelease binds the item and the tile to each other.
 * OnPress on a snapped item unbinds them and reparents the item to the tile's returnTarget.
 * ToggleCard starts the tweens, and FinishTween, registered on the rotation tween, completes the
 * show or hide by flipping cardShown.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Drag and Drop Item (Tasks)")]
public class TaskDragDropItem : UIDragDropItem
{
	public UIWidget card;
	public UIWidget content;
	public string taskId;
	private bool snapped = false;
	private SnapSurface currentTile;
	private bool cardShown = false;
	private float tweenDuration = 0.5f;
	
	private void Start()
	{
		//Ocultar carta
		card.gameObject.SetActive(false);
		
		//Ocultar contenido
		content.alpha = 0;
		
		//Posicionar carta en su lugar
		card.transform.position = new Vector3(0, 0, 0);
		// The card starts face-down at 180°; showing it rotates it to 360°.
		card.transform.rotation = Quaternion.Euler(0, 180, 0);
		
		base.Start();
	}
	
	protected override void OnDragDropRelease(GameObject tile)
	{
		if (tile != null) {
			SnapSurface snap = tile.GetComponent<SnapSurface>();
			if (snap != null)
			{
				snapped = true;
				currentTile = snap;
				currentTile.TaskItem = this;
				transform.position = snap.transform.position;
				// A snapped item loses any drag restriction.
				restriction = UIDragDropItem.Restriction.None;
			}
		} else {
			if (currentTile != null && snapped) {
				// A release over nothing while still snapped limits dragging to vertical.
				restriction = UIDragDropItem.Restriction.Vertical;
			}
		}
		
		base.OnDragDropRelease(tile);
	}
	
	public void ToggleCard()
	{
		if(!cardShown){
			
			//Mostrar card
			card.gameObject.SetActive(true);
			
			//Posicionar card en su lugar
			card.transform.position = this.transform.position;
			
			//Animar y mostrar carta
			TweenPosition.Begin(card.gameObject, tweenDuration, new Vector3(0, 0, 0));
			// The card grows to the full screen size while moving to the origin.
			TweenHeight.Begin(card, tweenDuration, Screen.height);
			TweenWidth.Begin(card, tweenDuration, Screen.width);
			TweenRotation tR =  TweenRotation.Begin(card.gameObject, tweenDuration,Quaternion.Euler(0, 360, 0));
			EventDelegate.Add(tR.onFinished, FinishTween);
		}
		else{
			// Hiding shrinks the card back to this item's sprite size and fades its content out
			// first.
			TweenHeight.Begin(card, tweenDuration, this.GetComponent<UISprite>().height);
			TweenWidth.Begin(card, tweenDuration, this.GetComponent<UISprite>().width);
			TweenRotation.Begin(card.gameObject, tweenDuration,Quaternion.Euler(0, 180, 0));
			TweenAlpha.Begin(content.gameObject, 0.2f, 0);
		}
	}
	
	private void FinishTween(){
		if(!cardShown){
			// Content fades in only after the opening rotation completes.
			TweenAlpha.Begin(content.gameObject, 0.2f, 1);
			cardShown = true;
		}else{
			card.gameObject.SetActive(false);
			
			//Posicionar card en su lugar
			card.transform.position = new Vector3(0, 0, 0);
			cardShown = false;
		}
	}
	
	private void OnClick()
	{
		//Convertir a carta
		ToggleCard();
	}
	
	void OnPress (bool isPressed) {
		if (currentTile != null && snapped && isPressed) {
			// Pressing a snapped item detaches it at once, before any drag starts.
			transform.parent = currentTile.returnTarget;
			snapped = false;
			currentTile.ClearTaskItem();
			currentTile = null;
			restriction = UIDragDropItem.Restriction.None;
		}
	}
}
