// Stand-in for Unity's rendering and sound components: textures and clips are named placeholders,
// and each component keeps the state that the scripts set, for the host to show.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class ParticleEmitter : Component
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (var o in Engine.objects)
					if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null)
						return o.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		/// <summary>One-shot sounds leave no state but their count, for the host to show.</summary>
		public int oneShots;

		public void PlayOneShot(AudioClip clip)
		{
			oneShots++;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	/// <summary>Placed at its transform's position in screen fractions, offset and sized by pixelInset.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = Color.white;

		public Rect GetScreenRect()
		{
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			var r = GetScreenRect();
			return Engine.Live(this) && screenPosition.x >= r.x && screenPosition.x < r.x + r.width
				&& screenPosition.y >= r.y && screenPosition.y < r.y + r.height;
		}
	}
}
