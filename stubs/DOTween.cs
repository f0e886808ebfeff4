// Stand-in for DOTween (DG.Tweening, a Unity plug-in): each tween moves its target over its
// duration under the stand-in's frame loop, lands the end value, then calls OnComplete. Tweens of
// a destroyed target are dropped, as in DOTween's safe mode.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }

    public enum ScrambleMode
    {
        None,
        All,
        Uppercase,
        Lowercase,
        Numerals,
        Custom
    }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal float elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Action<float> apply;
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween
    {
    }

    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener To(UnityEngine.Object target, float duration, Action<float> apply)
        {
            Tweener t = new Tweener();
            t.target = target;
            t.duration = duration;
            t.apply = apply;
            tweens.Add(t);
            return t;
        }

        internal static void Step(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.target == null)
                {
                    tweens.Remove(t);
                    continue;
                }
                t.elapsed += deltaTime;
                int cycle = t.duration <= 0 ? int.MaxValue : (int)(t.elapsed / t.duration);
                if (t.loops >= 0 && cycle >= t.loops)
                {
                    tweens.Remove(t);
                    bool backwards = t.loopType == LoopType.Yoyo && t.loops % 2 == 0;
                    t.apply(backwards ? 0f : 1f);
                    if (t.onComplete != null)
                        t.onComplete();
                    continue;
                }
                float p = (t.elapsed - cycle * t.duration) / t.duration;
                // Incremental runs like Restart here; in DOTween each Incremental loop adds the
                // whole change again.
                if (t.loopType == LoopType.Yoyo && cycle % 2 == 1)
                    p = 1f - p;
                t.apply(1f - (1f - p) * (1f - p));
            }
        }

        /// <summary>
        /// Returns nothing, where DOTween's KillAll returns the number of tweens killed.
        /// </summary>
        public static void KillAll()
        {
            tweens.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            return DOTween.To(target, duration, p => target.localScale = Vector3.LerpUnclamped(start, endValue, p));
        }

        /// <summary>
        /// snapping is ignored here; DOTween rounds the values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 start = target.position;
            return DOTween.To(target, duration, p =>
            {
                Vector3 pos = Vector3.LerpUnclamped(start, endValue, p);
                pos.y += jumpPower * Mathf.Abs(Mathf.Sin(p * numJumps * Mathf.PI));
                target.position = pos;
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.eulerAngles;
            Vector3 delta = new Vector3(Mathf.DeltaAngle(start.x, endValue.x), Mathf.DeltaAngle(start.y, endValue.y), Mathf.DeltaAngle(start.z, endValue.z));
            return DOTween.To(target, duration, p => target.eulerAngles = p >= 1f ? endValue : start + delta * p);
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            float start = target.orthographicSize;
            return DOTween.To(target, duration, p => target.orthographicSize = start + (endValue - start) * p);
        }

        /// <summary>Reveals the new text from the left; with a scramble mode the part not yet
        /// revealed shows random characters.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            string start = target.text;
            return DOTween.To(target, duration, p =>
            {
                int shown = Mathf.Clamp((int)(endValue.Length * p), 0, endValue.Length);
                StringBuilder sb = new StringBuilder(endValue.Substring(0, shown));
                if (scrambleMode != ScrambleMode.None)
                {
                    // richTextEnabled and scrambleChars are ignored. Every mode but Numerals
                    // scrambles with mixed letters and digits, whereas DOTween keeps Uppercase and
                    // Lowercase to their case and uses scrambleChars for Custom.
                    string chars = scrambleMode == ScrambleMode.Numerals ? "0123456789" : "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
                    for (int i = shown; i < endValue.Length; i++)
                        sb.Append(chars[UnityEngine.Random.Range(0, chars.Length)]);
                }
                else if (start.Length > shown)
                {
                    sb.Append(start.Substring(shown));
                }
                target.text = sb.ToString();
            });
        }
    }
}
