// Stand-in for the Unity engine, not the engine: the vector types, cameras, colliders and the raycast
// that the scripts aim with. A collider is a sphere round its object's position; cameras look along +z.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : this; } }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

		/// <summary>
		/// The shortest rotation that turns one direction into the other (half-angle form).
		/// </summary>
		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) {
			Vector3 a = fromDirection.normalized, b = toDirection.normalized;
			float w = 1 + Vector3.Dot(a, b);
			if(w < 1e-6f)
				return Math.Abs(a.x) > Math.Abs(a.z) ? new Quaternion { x = -a.y, y = a.x }.unit : new Quaternion { y = -a.z, z = a.y }.unit;
			return new Quaternion { x = a.y * b.z - a.z * b.y, y = a.z * b.x - a.x * b.z, z = a.x * b.y - a.y * b.x, w = w }.unit;
		}

		Quaternion unit {
			get {
				float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
				return new Quaternion { x = x / n, y = y / n, z = z / n, w = w / n };
			}
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point, normal;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collider : Component {
		public float radius = 0.5f;
	}

	public static class Physics {
		/// <summary>
		/// The nearest active collider that the ray meets within maxDistance.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			foreach(GameObject o in Engine.objects) {
				Collider c = o.GetComponent<Collider>();
				if(c == null || !o.activeInHierarchy)
					continue;
				Vector3 to = o.transform.position - ray.origin;
				float along = Vector3.Dot(to, ray.direction);
				float off = Vector3.Dot(to, to) - along * along;
				if(off > c.radius * c.radius)
					continue;
				float distance = along - (float)Math.Sqrt(c.radius * c.radius - off);
				if(distance < 0 || distance > maxDistance)
					continue;
				maxDistance = distance;
				hitInfo.collider = c;
				hitInfo.point = ray.origin + ray.direction * distance;
				hitInfo.normal = (hitInfo.point - o.transform.position).normalized;
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The first enabled camera on an active object tagged "MainCamera".
		/// </summary>
		public static Camera main {
			get {
				GameObject o = Engine.objects.Find(g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() != null && g.GetComponent<Camera>().enabled);
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// A ray from the camera through a screen point; the screen's centre looks straight along +z.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(transform.position, new Vector3((position.x - Screen.width / 2f) / Screen.height, (position.y - Screen.height / 2f) / Screen.height, 1));
		}
	}
}
