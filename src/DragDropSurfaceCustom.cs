/*
 * Holds the slot state for one drop target. DragDropItemCustom.Drop sets objDrag and taskPlaced.
 * Pressing an occupied slot destroys the placed clone, restores the source item and frees the
 * slot.
 */
using UnityEngine;

[AddComponentMenu("Task Ordering/Drag and Drop Surface Custom")]
public class DragDropSurfaceCustom : MonoBehaviour{
    public DragDropItemCustom objDrag = null;
    public bool taskPlaced = false;
    
    void OnDrop (GameObject go){
    }

    void OnPress (bool isDown){
        if (isDown && objDrag != null)
        {
            GameObject droppedItem = this.transform.FindChild("DroppedItem(Clone)").gameObject;
            Destroy(droppedItem);
            objDrag.RepositionItem();
            objDrag.gameObject.SetActive(true);
            objDrag = null;
            taskPlaced = false;
            
        }
    }
}
