// Stand-in for the Unity engine (not Unity's code): the object model that the game's scripts call,
// GameObject, Component and the behaviours, with only the members that src/ uses.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		internal readonly List<Component> components = new List<Component>();

		/// <summary>Made in the scene that is loaded, active, with a Transform, as in Unity.</summary>
		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>Active itself and under an active parent: only parents switch children off.</summary>
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>No parenting of messages either: the methods of this object's own scripts.</summary>
		public void SendMessageUpwards(string methodName)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					Engine.Call(c, methodName);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Start(routine);
		}

		public void StartCoroutine(string methodName, object value)
		{
			Engine.Start((IEnumerator)Engine.Call(this, methodName, value));
		}
	}

	/// <summary>A box centred on its transform, axis-aligned, the only shape Physics knows.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindWithTag("MainCamera");
				return o ? o.camera : null;
			}
		}

		/// <summary>An orthographic screen of one world unit a pixel, centred on the camera.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + transform.TransformDirection(Vector3.right) * position.x
				+ transform.TransformDirection(Vector3.up) * position.y, transform.TransformDirection(Vector3.forward));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
		System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;

		public Vector3 localPosition { get { return position; } set { position = value; } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation *= System.Numerics.Quaternion.CreateFromYawPitchRoll(Radians(yAngle), Radians(xAngle), Radians(zAngle));
		}

		public void Translate(float x, float y, float z)
		{
			position = position + TransformDirection(new Vector3(x, y, z));
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		/// <summary>Turns +z toward the point, keeping the world's up; no change at its own position.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			float length = (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			if (length == 0)
				return;
			rotation = System.Numerics.Quaternion.CreateFromYawPitchRoll((float)System.Math.Atan2(d.x, d.z), (float)System.Math.Asin(-d.y / length), 0);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			System.Numerics.Vector3 v = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(direction.x, direction.y, direction.z), rotation);
			return new Vector3(v.X, v.Y, v.Z);
		}

		static float Radians(float degrees)
		{
			return degrees * (float)System.Math.PI / 180;
		}
	}
}
