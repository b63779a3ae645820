// Stand-in for the HOTween tween library, written from what src/ calls (not its code): HOTween.To
// tweens a Vector3 property by reflection over simulated time, with the ease and the loops that
// TweenParms name, updated each frame by a MonoBehaviour of its own.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType
    {
        Linear,
        EaseInOutBounce,
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    public class TweenParms
    {
        internal List<(string name, Vector3 value, bool relative)> props = new List<(string, Vector3, bool)>();
        internal EaseType ease;
        internal int loops = 1;
        internal LoopType loopType;

        public TweenParms Prop(string propName, object endValue, bool isRelative)
        {
            // Any end value other than a Vector3 throws at this cast, whereas HOTween also tweens
            // other types such as floats.
            props.Add((propName, (Vector3)endValue, isRelative));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
            return this;
        }

        public TweenParms Loops(int loops, LoopType loopType)
        {
            // A count of -1, which HOTween plays forever, here ends the tween on its first update,
            // set to its end value.
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }
    }

    public static class HOTween
    {
        static Runner runner;

        /// <summary>
        /// Returns nothing, whereas HOTween's To returns the Tweener it creates.
        /// </summary>
        public static void To(object target, float duration, TweenParms parms)
        {
            if (runner == null || !Engine.objects.Contains(runner.gameObject))
            {
                runner = new GameObject("HOTween").AddComponent<Runner>();
            }
            foreach ((string name, Vector3 value, bool relative) in parms.props)
            {
                PropertyInfo property = target.GetType().GetProperty(name);
                Vector3 from = (Vector3)property.GetValue(target);
                runner.tweens.Add(new Tween { target = target, property = property, from = from, to = relative ? from + value : value, duration = duration, parms = parms });
            }
        }

        class Runner : MonoBehaviour
        {
            internal List<Tween> tweens = new List<Tween>();

            void Update()
            {
                foreach (Tween tween in tweens)
                {
                    tween.Advance(Time.deltaTime);
                }
                tweens.RemoveAll(t => t.elapsed >= t.duration * t.parms.loops);
            }
        }

        class Tween
        {
            internal object target;
            internal PropertyInfo property;
            internal Vector3 from, to;
            internal float duration, elapsed;
            internal TweenParms parms;

            // A Yoyo loop runs backwards every other time; the last loop ends on its own end.
            internal void Advance(float deltaTime)
            {
                elapsed += deltaTime;
                int loop = System.Math.Min((int)(elapsed / duration), parms.loops - 1);
                float t = System.Math.Min(elapsed / duration - loop, 1);
                if (parms.loopType == LoopType.Yoyo && loop % 2 == 1)
                {
                    t = 1 - t;
                }
                if (parms.ease == EaseType.EaseInOutBounce)
                {
                    t = t < 0.5f ? (1 - OutBounce(1 - 2 * t)) / 2 : (1 + OutBounce(2 * t - 1)) / 2;
                }
                property.SetValue(target, from + (to - from) * t);
            }

            // Falls to 1 and bounces three times, each bounce smaller.
            static float OutBounce(float t)
            {
                if (t < 1 / 2.75f)
                {
                    return 7.5625f * t * t;
                }
                if (t < 2 / 2.75f)
                {
                    return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                }
                if (t < 2.5f / 2.75f)
                {
                    return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                }
                return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
            }
        }
    }
}
