/*
 * On Start, creates tileNumber copies of the prefab sprite under this object, each sized tileWidth
 * × tileHeigth. It wires each tile's drop container to reparentTarget and its snap surface to
 * returnTarget, and names them TaskTile0, TaskTile1 and so on. It then lays them out once with
 * UIGrid.
 */
using UnityEngine;

public class TileGrid : MonoBehaviour
{
	public int tileNumber;
	public UISprite prefab;
	public Transform reparentTarget;
	public Transform returnTarget;
	public int tileHeigth;
	public int tileWidth;
	bool ya =false;
	// Use this for initialization
	void Start ()
	{

		for (int index = 0; index < tileNumber; index++) {
			UISprite task = (UISprite)Instantiate(prefab);
			task.transform.parent = this.gameObject.transform;

			task.SetDimensions(tileWidth, tileHeigth);
			task.MakePixelPerfect();

			task.GetComponent<UIDragDropContainer>().reparentTarget = reparentTarget;
			task.GetComponent<SnapSurface>().returnTarget = returnTarget;
			task.name = "TaskTile" + index;
		}
		gameObject.GetComponent<UIGrid>().Reposition();
	}
}
