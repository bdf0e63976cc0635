// Stand-in for the Unity engine, a host that is not rebuilt: the transform hierarchy. Scale is left out of
// the world position of children.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			// Only the parent changes and localPosition is kept, so the world position moves;
			// Unity's parent setter keeps the world position instead.
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform FindChild(string name) {
			return children.FirstOrDefault(c => c.name == name);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.rotation.Inverse * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : parent.rotation.Inverse * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(float x, float y, float z) {
			return TransformPoint(new Vector3(x, y, z));
		}

		Vector3 TransformPoint(Vector3 point) {
			return position + rotation * point;
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}

		public void Rotate(float x, float y, float z) {
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}

		public void LookAt(Transform target, Vector3 worldUp) {
			rotation = Quaternion.LookRotation(target.position - position, worldUp);
		}
	}
}
