// Stand-in for the Unity engine's sound, animation and rendering components: they keep what the
// scripts set, draw nothing, and print one line for each sound that plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public bool isReadyToPlay = true;

		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f, volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			System.Console.WriteLine("[sound] " + (clip ? clip.name : name));
		}

		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
		{
			System.Console.WriteLine("[sound] " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>Reads a local file; its clip is ready to play at once, or never where the file can't be read (error says why).</summary>
	public class WWW
	{
		public AudioClip audioClip;
		public string error;

		public WWW(string url)
		{
			string path = url.Substring("file://".Length);
			audioClip = new AudioClip(path);
			try { System.IO.File.ReadAllBytes(path); }
			catch (System.Exception e) { error = e.Message; audioClip.isReadyToPlay = false; }
		}

		public AudioClip GetAudioClip(bool threeD) { return audioClip; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Keeps its parameters; plays no animation.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
	}

	public class ParticleEmitter : Component
	{
		public float maxEmission;
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}
}
