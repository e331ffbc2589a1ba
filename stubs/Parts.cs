// A stand-in for Unity's camera, animation, audio and rendering components (UnityEngine): they keep what
// the scripts set, and the camera does the projection maths. Nothing is drawn or played.
namespace UnityEngine
{
	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60;

		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = 2 * v.z * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
			return new Vector3(0.5f + v.x * pixelHeight / (h * pixelWidth), 0.5f + v.y / h, v.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}
	}

	public class Animation : Component
	{
		public string playing;

		public void Play(string animation) { playing = animation; }
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class LineRenderer : Renderer
	{
		public Vector3 start, end;

		public void SetPosition(int index, Vector3 position)
		{
			if (index == 0) start = position;
			else end = position;
		}
	}

	public static class LayerMask
	{
		// Layer names by number, as the project's settings would give them.
		public static readonly string[] names = new string[32];

		public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
	}
}
