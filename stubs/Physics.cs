// Stand-in for the Unity engine's physics as the game's scripts use it: box colliders as
// axis-aligned boxes at the object's position plus center, trigger and collision messages after
// each step, and ray casts against the boxes. No forces and no contact response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t; t = t.parent) {
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r) { return r; }
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
		internal bool Holds(Vector3 point, Vector3 extra) {
			Vector3 d = point - (transform.position + center), s = (size + extra) * 0.5f;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		static BoxCollider[] Boxes() { return Engine.Live<BoxCollider>().Where(c => c.enabled).ToArray(); }

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) {
			return RaycastAll(origin, direction, maxDistance).Length > 0;
		}
		/// <summary>Nearest first; a box that holds the origin is not seen.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) {
			Vector3 dir = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (BoxCollider box in Boxes()) {
				if (box.Holds(origin, Vector3.zero)) { continue; }
				Vector3 c = box.transform.position + box.center;
				float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, d = { dir.x, dir.y, dir.z }, r = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3 && near <= far; i++) {
					if (d[i] == 0) {
						if (Math.Abs(o[i]) >= r[i]) { near = float.PositiveInfinity; }
						continue;
					}
					float a = (-r[i] - o[i]) / d[i], b = (r[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near <= far) { hits.Add(new RaycastHit { collider = box, distance = near }); }
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		/// <summary>
		/// Sends the enter and exit messages of the pairs that start or stop overlapping. A pair
		/// whose collider is gone or inactive is dropped without a message.
		/// </summary>
		internal static void Step() {
			BoxCollider[] boxes = Boxes();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Length; i++) {
				for (int j = i + 1; j < boxes.Length; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.attachedRigidbody;
					if (a.isTrigger && b.isTrigger || ra && ra == b.attachedRigidbody) { continue; }
					if (!a.Holds(b.transform.position + b.center, b.size)) { continue; }
					now.Add((a, b));
					if (touching.Contains((a, b))) { continue; }
					if (a.isTrigger || b.isTrigger) {
						Send(a, "OnTriggerEnter", b);
						Send(b, "OnTriggerEnter", a);
					} else {
						Send(a, "OnCollisionEnter", new Collision { gameObject = Owner(b) });
						Send(b, "OnCollisionEnter", new Collision { gameObject = Owner(a) });
					}
				}
			}
			foreach ((BoxCollider a, BoxCollider b) in touching) {
				if ((a.isTrigger || b.isTrigger) && !now.Contains((a, b)) && boxes.Contains(a) && boxes.Contains(b)) {
					Send(a, "OnTriggerExit", b);
					Send(b, "OnTriggerExit", a);
				}
			}
			touching = now;
		}
		static GameObject Owner(Collider c) {
			Rigidbody r = c.attachedRigidbody;
			return r ? r.gameObject : c.gameObject;
		}
		static void Send(Collider c, string message, object arg) {
			c.gameObject.SendAll(message, arg);
			if (Owner(c) != c.gameObject) { Owner(c).SendAll(message, arg); }
		}
	}
}
