// Stand-in for the DOTween plug-in, not its code: tweens of a Transform's rotation and scale,
// advanced each frame by a hidden kept behaviour, written from the calls in src/.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public enum Ease { Linear, OutQuad }
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { FastBeyond360 }

	public class Tweener
	{
		internal Transform target;
		internal System.Action<Vector3> apply;
		internal Vector3 from, to;
		internal float duration, delay, elapsed;
		internal bool killed;
		int loops = 1, loopsDone;
		LoopType loopType;
		/// <summary>
		/// The ease starts as Linear in this stub, unlike DOTween, whose default ease is OutQuad.
		/// </summary>
		Ease ease;
		TweenCallback onUpdate, onComplete;

		public Tweener SetEase(Ease e) { ease = e; return this; }
		/// <summary>-1 loops forever.</summary>
		public Tweener SetLoops(int count, LoopType type) { loops = count; loopType = type; return this; }
		public Tweener SetDelay(float seconds) { delay = seconds; return this; }
		public Tweener OnUpdate(TweenCallback callback) { onUpdate = callback; return this; }
		public Tweener OnComplete(TweenCallback callback) { onComplete = callback; return this; }

		internal void step(float dt)
		{
			if (target == null) { killed = true; return; }
			if (delay > 0) { delay -= dt; return; }
			elapsed += dt;
			float t = duration <= 0 ? 1 : System.Math.Min(elapsed / duration, 1f);
			if (ease == Ease.OutQuad) t = 1 - (1 - t) * (1 - t);
			apply(new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t));
			if (onUpdate != null) onUpdate();
			if (elapsed < duration) return;
			elapsed = 0;
			if (loops == -1 || ++loopsDone < loops)
			{
				if (loopType == LoopType.Yoyo) { Vector3 v = from; from = to; to = v; }
				else apply(from);
				return;
			}
			killed = true;
			if (onComplete != null) onComplete();
		}
	}

	public static class ShortcutExtensions
	{
		static Tweener start(Transform t, Vector3 from, Vector3 to, float duration, System.Action<Vector3> apply)
		{
			Tweener tween = new Tweener { target = t, from = from, to = to, duration = duration, apply = apply };
			TweenDriver.add(tween);
			return tween;
		}

		/// <summary>
		/// Euler angles are interpolated component by component, so going from 350 to 10 turns back
		/// through 340 degrees, unlike DOTween's default Fast mode, which takes the shortest way.
		/// </summary>
		public static Tweener DOLocalRotate(this Transform t, Vector3 to, float duration) { return start(t, t.localEulerAngles, to, duration, v => t.localEulerAngles = v); }
		// Rotation is not split into local and world here: no parent of these objects turns.
		public static Tweener DORotate(this Transform t, Vector3 to, float duration, RotateMode mode) { return t.DOLocalRotate(to, duration); }
		public static Tweener DOScale(this Transform t, Vector3 to, float duration) { return start(t, t.localScale, to, duration, v => t.localScale = v); }
		public static Tweener DOScaleZ(this Transform t, float to, float duration)
		{
			Vector3 s = t.localScale;
			return start(t, s, new Vector3(s.x, s.y, to), duration, v => t.localScale = new Vector3(t.localScale.x, t.localScale.y, v.z));
		}
		public static int DOKill(this Transform t) { return TweenDriver.each(t, tween => tween.killed = true); }
		/// <summary>Nothing here pauses a tween, so the running ones go on.</summary>
		public static int DOPlay(this Transform t) { return TweenDriver.each(t, tween => { }); }
	}

	class TweenDriver : MonoBehaviour
	{
		static readonly List<Tweener> tweens = new List<Tweener>();
		static TweenDriver driver;

		internal static void add(Tweener tween)
		{
			if (driver == null)
			{
				GameObject go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				driver = go.AddComponent<TweenDriver>();
			}
			tweens.Add(tween);
		}

		internal static int each(Transform target, System.Action<Tweener> action)
		{
			int n = 0;
			foreach (Tweener tween in tweens) if (tween.target == target && !tween.killed) { action(tween); n++; }
			return n;
		}

		void Update()
		{
			foreach (Tweener tween in tweens.ToArray()) if (!tween.killed) tween.step(Time.deltaTime);
			tweens.RemoveAll(tween => tween.killed);
		}
	}
}
