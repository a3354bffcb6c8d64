// Stands in for Unity (UnityEngine): textures, materials, renderers, text, animation, audio and movies keep their state only;
// nothing is drawn or heard. Not Unity; only what the scripts call.

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Returns a new shader for any name, unlike Unity, which gives null for an unknown one.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
	}

	public class Renderer : Component
	{
		Material shared;
		/// <summary>
		/// Returns the shared material, unlike Unity, where material gives each renderer its own
		/// copy.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { shared = value; } }
		public Material sharedMaterial { get { return shared ?? (shared = new Material(null)); } set { shared = value; } }
	}

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public float startWidth, endWidth;
		public Vector3[] points = new Vector3[0];
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetVertexCount(int count) { System.Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
	}

	public class Font : Object
	{
		public Material material = new Material(null);
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Font font = new Font();
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Animation : Behaviour
	{
		public string playing;
		public void CrossFade(string clip) { playing = clip; }
		public bool IsPlaying(string clip) { return playing == clip; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, playOnAwake = true, isPlaying, paused;
		public void Play() { isPlaying = true; paused = false; }
		public void Stop() { isPlaying = paused = false; }
		public void Pause() { paused = isPlaying; isPlaying = false; }
		/// <summary>
		/// Does nothing here; Unity plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public enum iPhoneMovieControlMode { CancelOnTouch, Hidden }

	public static class iPhoneUtils
	{
		public static void PlayMovie(string path, Color background, iPhoneMovieControlMode mode) { Debug.Log("movie " + path + " (" + mode + ")"); }
	}
}
