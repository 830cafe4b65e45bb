// Stand-in for the Unity engine (not Unity's code): no renderer, sound or Android runtime here, so
// sprites, text, sound and animations keep their state and print what would be seen or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>The log goes to standard error, apart from what the player sees.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawLine(Vector3 from, Vector3 to)
		{
			Console.WriteLine("[gizmo] " + from + " - " + to + " " + color);
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play()
		{
			Console.WriteLine("[sound] " + name + " plays " + (clip ? clip.name : "nothing"));
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("[sound] " + name + " plays once " + clip.name);
		}
	}

	public class AnimationState
	{
		public float length;
	}

	/// <summary>Its clips come from the scene, by name with their length.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get { return states[name]; }
			set { states[name] = value; }
		}

		public void Play(string animation)
		{
			Console.WriteLine("[animation] " + name + " plays " + animation);
		}
	}

	public class AndroidJavaObject
	{
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
	}
}
