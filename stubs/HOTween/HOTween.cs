// A small working replacement for the HOTween tween library, with only the members that the game's scripts
// call: tweens of public properties found by reflection (Vector3, Color, and Quaternion given a Vector3 of
// euler angles), advanced by Time.deltaTime from a MonoBehaviour on a GameObject made on first use.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Holoville.HOTween {
	public enum EaseType { Linear, EaseOutQuad }

	public enum LoopType { Restart, Yoyo }

	public class TweenParms {
		internal readonly Dictionary<string, object> props = new Dictionary<string, object>();
		internal float delay;
		internal EaseType ease = EaseType.EaseOutQuad;
		internal Action onComplete;

		public TweenParms Prop(string propertyName, object endValue) {
			props[propertyName] = endValue;
			return this;
		}

		public TweenParms Delay(float seconds) {
			delay = seconds;
			return this;
		}

		public TweenParms Ease(EaseType easeType) {
			ease = easeType;
			return this;
		}

		public TweenParms OnComplete(Action callback) {
			onComplete = callback;
			return this;
		}
	}

	public class Tweener {
		// -1 loops forever.
		public int loops = 1;
		public LoopType loopType = LoopType.Restart;
		readonly object target;
		readonly float duration;
		readonly TweenParms parms;
		Dictionary<string, object> startValues;
		float elapsed;

		internal Tweener(object target, float duration, TweenParms parms) {
			this.target = target;
			this.duration = duration;
			this.parms = parms;
		}

		// Moves the tween on by deltaTime; true once it has finished.
		internal bool Advance(float deltaTime) {
			elapsed += deltaTime;
			float t = (elapsed - parms.delay) / duration;
			if(t < 0)
				return false;
			startValues = startValues ?? parms.props.Keys.ToDictionary(p => p, p => target.GetType().GetProperty(p).GetValue(target));
			bool done = loops >= 0 && t >= loops;
			int loop = done ? loops - 1 : (int)t;
			float phase = done ? 1 : t - loop;
			if(loopType == LoopType.Yoyo && loop % 2 == 1)
				phase = 1 - phase;
			if(parms.ease == EaseType.EaseOutQuad)
				phase = phase * (2 - phase);
			foreach(var prop in parms.props)
				target.GetType().GetProperty(prop.Key).SetValue(target, Lerp(startValues[prop.Key], prop.Value, phase));
			if(done && parms.onComplete != null)
				parms.onComplete();
			return done;
		}

		/// <summary>
		/// Only Quaternion, Color and Vector3 values are tweened here, and only public properties,
		/// through GetProperty; the real HOTween also tweens fields and numeric, string and other
		/// types.
		/// </summary>
		static object Lerp(object from, object to, float t) {
			if(from is Quaternion q)
				return Quaternion.Slerp(q, to is Vector3 e ? Quaternion.Euler(e.x, e.y, e.z) : (Quaternion)to, t);
			if(from is Color a) {
				Color b = (Color)to;
				return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
			}
			return Vector3.Lerp((Vector3)from, (Vector3)to, t);
		}
	}

	public static class HOTween {
		public static Tweener To(object target, float duration, TweenParms parms) {
			GameObject host = GameObject.Find("HOTween") ?? new GameObject("HOTween");
			Tweener tween = new Tweener(target, duration, parms);
			(host.GetComponent<TweenRunner>() ?? host.AddComponent<TweenRunner>()).tweens.Add(tween);
			return tween;
		}
	}

	class TweenRunner : MonoBehaviour {
		internal readonly List<Tweener> tweens = new List<Tweener>();

		void Update() {
			foreach(Tweener tween in tweens.ToList())
				if(tween.Advance(Time.deltaTime))
					tweens.Remove(tween);
		}
	}
}
