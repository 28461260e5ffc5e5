// Stand-in for Unity's orthographic Camera, SpriteRenderer and Sprite. Nothing is drawn; a sprite
// is a blank placeholder with a size in world units.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (screen.x - Screen.width / 2f) * UnitsPerPixel, c.y + (screen.y - Screen.height / 2f) * UnitsPerPixel, c.z + screen.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 c = transform.position;
			return new Vector3((world.x - c.x) / UnitsPerPixel + Screen.width / 2f, (world.y - c.y) / UnitsPerPixel + Screen.height / 2f, world.z - c.z);
		}
	}

	public class Sprite : Object
	{
		public Vector2 size;

		public Sprite(string name, Vector2 size)
		{
			this.name = name;
			this.size = size;
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
		public int sortingOrder;

		/// <summary>The sprite's size times the object's scale, around its position.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 size = sprite == null ? Vector3.zero : Vector3.Scale(sprite.size, transform.lossyScale);
				return new Bounds(transform.position, new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), 0f));
			}
		}
	}
}
