// Stand-in for the Unity engine (not Unity's code): vectors, colours and ray casts against the box
// colliders of the scene's active objects.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		/// <summary>A step of at most maxDistanceDelta, never past the target.</summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float distance = d.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + d * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }

		public override string ToString()
		{
			return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		/// <summary>
		/// This stub's hit gives only the collider; Unity's RaycastHit also gives the point, normal
		/// and distance.
		/// </summary>
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest box in reach along the ray; a ray that starts inside a box does not hit it.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			float[] o = { origin.x, origin.y, origin.z };
			float length = direction.magnitude;
			float[] d = { direction.x / length, direction.y / length, direction.z / length };
			foreach (GameObject obj in Engine.objects) {
				Collider box = obj.GetComponent<Collider>();
				if (!box || !obj.activeInHierarchy)
					continue;
				// Boxes here stay axis-aligned and ignore the transform's rotation and localScale,
				// unlike Unity's colliders, which turn and scale with their object.
				Vector3 p = obj.transform.position;
				float[] centre = { p.x, p.y, p.z };
				float[] half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float t1 = (centre[i] - half[i] - o[i]) / d[i], t2 = (centre[i] + half[i] - o[i]) / d[i];
					if (d[i] == 0 && (o[i] < centre[i] - half[i] || o[i] > centre[i] + half[i]))
						exit = float.NegativeInfinity;
					else if (d[i] != 0) {
						enter = Math.Max(enter, Math.Min(t1, t2));
						exit = Math.Min(exit, Math.Max(t1, t2));
					}
				}
				if (enter > 0 && enter <= exit && enter <= nearest) {
					nearest = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider;
		}
	}
}
