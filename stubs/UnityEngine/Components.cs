// Stand-in for the Unity engine, a host that is not rebuilt: colliders, a plain character controller and
// rigidbody, and audio, lights, renderers and GUI text that only hold their values and record what was
// played; input, time and screen are set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }

		internal bool Overlaps(BoxCollider other) {
			return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y
				&& min.z < other.max.z && other.min.z < max.z;
		}
	}

	// Its shape is a box.
	public class CharacterController : BoxCollider {
		float fallSpeed;

		// Moves by speed x deltaTime with y dropped, while gravity pulls it down onto a solid box below.
		public void SimpleMove(Vector3 speed) {
			fallSpeed += 9.81f * Time.deltaTime;
			Vector3 p = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			float fall = fallSpeed * Time.deltaTime;
			float drop = Math.Min(fall, Physics.Cast(p, -Vector3.up) - size.y / 2 + center.y);
			if(drop < fall)
				fallSpeed = 0;
			transform.position = new Vector3(p.x, p.y - drop, p.z);
		}

		public void Move(Vector3 motion) {
			transform.position = transform.position + motion;
		}
	}

	public class Rigidbody : Component {
		internal Vector3 velocity;

		// A force of mass 1 over one frame.
		public void AddForce(Vector3 force) {
			velocity = velocity + force * Time.deltaTime;
		}
	}

	public static class Physics {
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) {
			return Cast(origin, direction) <= distance;
		}

		// The distance along the ray to the nearest solid box that does not hold its origin.
		internal static float Cast(Vector3 origin, Vector3 direction) {
			float best = float.PositiveInfinity;
			foreach(BoxCollider box in Engine.Active<BoxCollider>()) {
				if(box.isTrigger)
					continue;
				float near = 0, far = float.PositiveInfinity;
				bool inside = true;
				for(int i = 0; i < 3; i++) {
					float o = Axis(origin, i), d = Axis(direction, i), lo = Axis(box.min, i), hi = Axis(box.max, i);
					inside &= o > lo && o < hi;
					if(d == 0) {
						if(o < lo || o > hi)
							far = -1;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if(!inside && near <= far)
					best = Math.Min(best, near);
			}
			return best;
		}

		static float Axis(Vector3 v, int i) {
			return i == 0 ? v.x : i == 1 ? v.y : v.z;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		// What was played, by the source's name or the clip's; the host clears it.
		public static readonly List<string> played = new List<string>();

		public void Play() {
			played.Add(name);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) {
			played.Add(clip.name);
		}
	}

	public class Light : Behaviour {
		public float intensity;
	}

	public class Material {
		public Color color;
	}

	public class Renderer : Component {
		public Material material = new Material();
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
		public Color color { get; set; }
	}

	public class GUIText : Behaviour {
		public int fontSize;
		public Color color { get; set; }
	}

	public static class Input {
		// Buttons and axes by name; a button is held when its value is not 0.
		public static readonly Dictionary<string, float> state = new Dictionary<string, float>();

		public static bool GetButton(string buttonName) {
			return GetAxis(buttonName) != 0;
		}

		public static float GetAxis(string axisName) {
			return state.GetValueOrDefault(axisName);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 1300;
		public static bool showCursor = true;
	}

	public static class Application {
		// The level asked for by LoadLevel, or -1; the host loads it.
		public static int levelToLoad = -1;

		public static void LoadLevel(int index) {
			levelToLoad = index;
		}
	}
}
