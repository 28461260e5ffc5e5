// Stand-in for NGUI's widgets and helpers: small working replacements written from what the
// project calls. Nothing is drawn.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	/// <summary>The colour's alpha.</summary>
	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	/// <summary>Puts the widget on whole pixels at unit scale.</summary>
	public void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.y), p.z);
		Vector3 s = transform.localScale;
		transform.localScale = new Vector3(s.x < 0f ? -1f : 1f, s.y < 0f ? -1f : 1f, 1f);
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
	float sliderValue = 1f;

	/// <summary>Kept to 0..1.</summary>
	public float value
	{
		get { return sliderValue; }
		set { sliderValue = Mathf.Clamp01(value); }
	}
}

/// <summary>Lays its active children out a cell apart, in a column (or a row).</summary>
public class UIGrid : MonoBehaviour
{
	public bool vertical = true;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		int index = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			child.localPosition = vertical ? new Vector3(0f, -index * cellHeight, 0f) : new Vector3(index * cellWidth, 0f, 0f);
			index++;
		}
	}
}

public class UICamera : MonoBehaviour
{
	/// <summary>What the pointer was last over; the host sets it.</summary>
	public static RaycastHit lastHit;
	public static UICamera current;
	public bool stickyPress = true;

	void Awake()
	{
		current = this;
	}
}

public class UIDragDropContainer : MonoBehaviour
{
	public Transform reparentTarget;
}

public class UIDragPanelContents : MonoBehaviour { }

public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction { None, Horizontal, Vertical, PressAndHold }

	public Restriction restriction = Restriction.None;
	Transform startParent;

	protected virtual void Start()
	{
		startParent = transform.parent;
	}

	/// <summary>
	/// The item goes under the surface's container target, or back under the parent it started
	/// under where there is none.
	/// </summary>
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		UIDragDropContainer container = surface != null ? surface.GetComponent<UIDragDropContainer>() : null;
		if (container != null) transform.parent = container.reparentTarget != null ? container.reparentTarget : container.transform;
		else transform.parent = startParent;
	}
}

public static class NGUITools
{
	/// <summary>A copy of the prefab under the parent, at local zero.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	/// <summary>With no panels to rebuild, there is nothing to tell.</summary>
	public static void MarkParentAsChanged(GameObject go) { }
}
