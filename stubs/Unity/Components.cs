// Stand-in for the engine's audio, camera, rendering and 2D physics components, kept as plain data (nothing is heard, drawn or simulated).
namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1, minDistance = 1, maxDistance = 500;
		public AudioRolloffMode rolloffMode;
		bool playing;
		float started;

		public void Play() { playing = true; started = Time.time; }
		public void Stop() { playing = false; }
		// Playing until the clip's length has passed in game time, or for ever when it loops.
		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - started < clip.length); } }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float orthographicSize = 5;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		// The first enabled camera of the scene whose object is tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject root in PlayerLoop.Roots)
					foreach (Camera camera in root.GetComponentsInChildren<Camera>())
						if (camera.enabled && camera.gameObject.tag == "MainCamera")
							return camera;
				return null;
			}
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public bool isKinematic, fixedAngle;
		public Vector2 velocity;
		public float gravityScale = 1;

		// No simulation: a force changes the velocity as one physics step of a body of mass 1 would.
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			velocity += mode == ForceMode2D.Impulse ? force : force * PlayerLoop.FrameDelta;
		}
	}

	public class Collider2D : Behaviour { }

	public class ParticleSystem : Component
	{
		public void Play() { } // no particles are drawn
	}

	public class Animator : Behaviour
	{
		// Nothing is animated here.
		public void SetBool(string name, bool value) { }
	}
}
