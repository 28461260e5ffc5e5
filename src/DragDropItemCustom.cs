/*
 * Makes a grid item that, when released over a free DragDropSurfaceCustom, places a clone of the
 * prefab there with a copy of its "Sprite" child, marks the surface occupied and hides itself.
 * Released anywhere else, it goes back to the parent recorded in Awake. DragDropSurfaceCustom also
 * calls RepositionItem when the placed task is pressed. Both paths ask the "UIGrid (DragView)"
 * grid to reposition.
 */
using UnityEngine;


/// <summary>
/// Drop this script onto an object that you want to be draggable.
/// </summary>

[AddComponentMenu("Task Ordering/Drag and Drop Item Custom")]
public class DragDropItemCustom : MonoBehaviour
{
	/// <summary>
	/// Prefab object that will be instantiated on the DragDropSurface if it doesn't have a task placed already.
	/// </summary>

	public GameObject prefab;
	
	Transform mTrans;
	bool mIsDragging = false;
	bool mSticky = false;
    /// <summary>
    /// Original grid parent, captured in Awake so RepositionItem can put the item back after it has
    /// been detached.
    /// </summary>
    Transform mParent = null;
	
	void UpdateGrid(){
		GameObject gridObj = GameObject.Find("UIGrid (DragView)");
        UIGrid grid = gridObj.GetComponent<UIGrid>();
        grid.repositionNow = true;
	}
	
	void Drop ()
	{
		// Is there a droppable container?
		Collider hitCollider = UICamera.lastHit.collider;

        DragDropSurfaceCustom surface = hitCollider != null ?
			hitCollider.gameObject.GetComponent<DragDropSurfaceCustom>() : null;
        GameObject gridObj = GameObject.Find("UIGrid (DragView)");
        UIGrid grid = gridObj.GetComponent<UIGrid>();
        // Only an unoccupied surface accepts the drop; an occupied one sends the item back like a
        // miss.
        if (surface != null && !surface.taskPlaced)
        {
            //Add Task to Task line
            GameObject go = NGUITools.AddChild(surface.gameObject, prefab);

            GameObject icon = this.transform.FindChild ("Sprite").gameObject;
            GameObject iconChild = NGUITools.AddChild(go, icon);

            Transform t = go.transform;
            t.position = surface.transform.position;

            // The copied icon keeps the clone's x and y, with z fixed at -0.5 and scale 60×60
            // whatever the source sprite's size.
            iconChild.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, -0.5f);
            iconChild.transform.localScale = new Vector3(60, 60, 1);

            surface.taskPlaced = true;
            // The surface keeps this item so that pressing it later can destroy the clone and
            // restore this object.
            surface.objDrag = this;

            // Detached before being deactivated so the grid reposition below no longer lays this
            // item out.
            this.gameObject.transform.parent = null;
            this.gameObject.SetActive(false);

            UpdateGrid();
            NGUITools.MarkParentAsChanged(gameObject);

        }
        else
        {
            RepositionItem();
        }
	}

    public void RepositionItem()
    {
        mTrans.parent = mParent;
        // Swaps this component for a UIDragPanelContents and a 60×60 BoxCollider, then destroys
        // it, so the item stops running this drop logic.
        NGUITools.SetActive(this.transform.FindChild("UISlicedSpriteDragDrop").gameObject, false);
        gameObject.AddComponent("UIDragPanelContents");
        gameObject.AddComponent("BoxCollider");
        GetComponent<BoxCollider>().size = new Vector3(60f, 60f, 0f);
        Destroy(GetComponent<DragDropItemCustom>());
        UpdateGrid();
        NGUITools.MarkParentAsChanged(gameObject);
    }

	void Awake ()
    {
        mTrans = transform;
        mParent = transform.parent;
    }

	void OnDrag (Vector2 delta){
    }

    void OnPress (bool isPressed)
    {
        if (enabled)
        {
            if (isPressed)
            {
                if (!UICamera.current.stickyPress)
                {
                    mSticky = true;
                }
            }
            else if (mSticky)
            {
                mSticky = false;
            }

            mIsDragging = false;
            Collider col = collider;
            // The item's collider is off while held, so UICamera.lastHit at release can find the
            // surface beneath it.
            if (col != null) col.enabled = !isPressed;

            if (!isPressed) Drop();
        }
    }
}
