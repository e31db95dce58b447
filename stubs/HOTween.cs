// Stand-in for the HOTween tweening plug-in: To() tweens a Transform's "position" or "rotation"
// each frame, towards a Vector3 or along a path, with linear easing and loops.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
    public enum EaseType { Linear }
    public enum LoopType { Restart, Yoyo, Incremental }

    public class TweenParms
    {
        internal string property;
        internal object value;
        internal int loops = 1;
        internal LoopType loopType;

        /// <summary>
        /// Keeps only the last Prop, unlike HOTween, which tweens every property added.
        /// </summary>
        public TweenParms Prop(string propertyName, object endValue)
        {
            property = propertyName;
            value = endValue;
            return this;
        }
        /// <summary>
        /// The ease is ignored here, so motion is always linear.
        /// </summary>
        public TweenParms Ease(EaseType easeType) => this;
        public TweenParms Loops(int count, LoopType type)
        {
            loops = count;
            loopType = type;
            return this;
        }
    }

    public class PlugVector3Path
    {
        internal readonly Vector3[] points;
        internal bool orient;
        public PlugVector3Path(Vector3[] points) { this.points = points; }
        public PlugVector3Path OrientToPath()
        {
            orient = true;
            return this;
        }

        // The point at fraction t of the path's length.
        internal Vector3 PointAt(float t)
        {
            float total = 0;
            for (int i = 1; i < points.Length; i++) total += Vector3.Distance(points[i - 1], points[i]);
            float left = Mathf.Clamp01(t) * total;
            for (int i = 1; i < points.Length; i++)
            {
                float d = Vector3.Distance(points[i - 1], points[i]);
                if (left <= d && d > 0) return Vector3.Lerp(points[i - 1], points[i], left / d);
                left -= d;
            }
            return points[points.Length - 1];
        }
    }

    public class Tweener
    {
        readonly Transform target;
        readonly TweenParms parms;
        readonly float duration;
        readonly Vector3 start;
        float elapsed;
        public bool isPaused { get; private set; }
        public bool isComplete { get; private set; }

        internal Tweener(Transform target, float duration, TweenParms parms)
        {
            this.target = target;
            this.duration = duration;
            this.parms = parms;
            start = parms.property == "rotation" ? target.eulerAngles : target.position;
        }

        public void Pause() => isPaused = true;
        public void Play() => isPaused = false;
        public Vector3 GetPointOnPath(float t) => ((PlugVector3Path)parms.value).PointAt(t);

        internal void Step(float deltaTime)
        {
            if (!target) isComplete = true;
            if (isPaused || isComplete) return;
            elapsed += deltaTime;
            int loop = duration > 0 ? (int)(elapsed / duration) : parms.loops;
            if (parms.loops >= 0 && loop >= parms.loops)
            {
                isComplete = true;
                loop = parms.loops - 1;
            }
            float t = isComplete ? 1 : elapsed / duration - loop;
            // Yoyo plays like Restart here; HOTween's Yoyo runs every other loop backwards.
            int done = parms.loopType == LoopType.Incremental ? loop : 0;
            if (parms.value is PlugVector3Path path)
            {
                target.position = path.PointAt(t);
                if (path.orient) target.LookAt(path.PointAt(Mathf.Clamp01(t + 0.01f)));
            }
            else
            {
                Vector3 change = (Vector3)parms.value - start, value = start + change * (done + t);
                if (parms.property == "rotation") target.rotation = Quaternion.Euler(value);
                else target.position = value;
            }
        }
    }

    public static class HOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        /// <summary>
        /// Does nothing here, while HOTween.Init sets up the plug-in's manager.
        /// </summary>
        public static void Init(bool permanentInstance, bool renameInstanceToCountTweens, bool allowOverwriteManager) { }

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            if (!Object.FindObjectOfType<HOTweenRunner>()) new GameObject("HOTween").AddComponent<HOTweenRunner>();
            // Only a Transform target works here; HOTween can tween fields of any object.
            var tween = new Tweener((Transform)target, duration, parms);
            tweens.Add(tween);
            return tween;
        }
    }

    /// <summary>Steps every tween once a frame, as the plug-in's own manager object does.</summary>
    internal class HOTweenRunner : MonoBehaviour
    {
        void Update()
        {
            foreach (Tweener t in HOTween.tweens.ToArray()) t.Step(Time.deltaTime);
            HOTween.tweens.RemoveAll(t => t.isComplete);
        }
    }
}

namespace Holoville.HOTween.Path
{
    /// <summary>A path drawn in the scene; its points are world positions.</summary>
    public class HOPath : MonoBehaviour
    {
        public Vector3[] points;
        public PlugVector3Path MakePlugVector3Path() => new PlugVector3Path(points);
    }
}
