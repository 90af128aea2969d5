// Stand-in for the HOTween tween library: moves a Rect field or property of its target over frame time,
// eased, and calls back at the end. The start advances the tweens each frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { EaseInOutBack, EaseOutQuad }

	public class TweenEvent {
		public object[] parms;
	}

	public class TweenParms {
		internal string property;
		internal Rect value;
		internal bool relative;
		internal EaseType easeType;
		internal Action<TweenEvent> onComplete;
		internal object[] onCompleteParms;

		public TweenParms Prop(string name, object value, bool relative) {
			property = name;
			this.value = (Rect)value;
			this.relative = relative;
			return this;
		}

		public TweenParms Ease(EaseType easeType) {
			this.easeType = easeType;
			return this;
		}

		public TweenParms OnComplete(Action<TweenEvent> callback, params object[] parms) {
			onComplete = callback;
			onCompleteParms = parms;
			return this;
		}
	}

	public static class HOTween {
		class Tween {
			public object target;
			public TweenParms parms;
			public Rect start, end;
			public float duration, elapsed;
		}

		static List<Tween> tweens = new List<Tween>();

		public static void To(object target, float duration, TweenParms parms) {
			Rect start = (Rect)Member(target, parms.property, null);
			Rect end = parms.relative ? new Rect(start.x + parms.value.x, start.y + parms.value.y,
				start.width + parms.value.width, start.height + parms.value.height) : parms.value;
			tweens.Add(new Tween { target = target, parms = parms, start = start, end = end, duration = duration });
		}

		// Moves every tween on by that much time; tells whether any was running.
		internal static bool Advance(float seconds) {
			bool running = tweens.Count > 0;
			foreach (Tween tween in tweens.ToArray()) {
				tween.elapsed += seconds;
				if (tween.elapsed < tween.duration) {
					float e = Eased(tween.parms.easeType, tween.elapsed / tween.duration);
					Member(tween.target, tween.parms.property, new Rect(
						tween.start.x + (tween.end.x - tween.start.x) * e, tween.start.y + (tween.end.y - tween.start.y) * e,
						tween.start.width + (tween.end.width - tween.start.width) * e,
						tween.start.height + (tween.end.height - tween.start.height) * e));
					continue;
				}
				tweens.Remove(tween);
				Member(tween.target, tween.parms.property, tween.end);
				if (tween.parms.onComplete != null)
					tween.parms.onComplete(new TweenEvent { parms = tween.parms.onCompleteParms });
			}
			return running;
		}

		static float Eased(EaseType easeType, float t) {
			if (easeType == EaseType.EaseOutQuad) return t * (2 - t);
			const float s = 1.70158f * 1.525f;
			t *= 2;
			if (t < 1) return t * t * ((s + 1) * t - s) / 2;
			t -= 2;
			return (t * t * ((s + 1) * t + s) + 2) / 2;
		}

		// Reads the named public field or property of the target, or sets it when a value is given.
		static object Member(object target, string name, object value) {
			FieldInfo field = target.GetType().GetField(name);
			PropertyInfo property = target.GetType().GetProperty(name);
			if (value != null) {
				if (field != null) field.SetValue(target, value); else property.SetValue(target, value);
			}
			return field != null ? field.GetValue(target) : property.GetValue(target);
		}
	}
}
