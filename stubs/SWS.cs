// Stand-in for the waypoint movement plug-in (SWS): splineMove, minimalMove and navMove move their
// object along a path of waypoints at a speed, through a HOTween tween that can pause and resume.
using System.Linq;
using Holoville.HOTween;
using UnityEngine;

namespace SWS
{
    public abstract class PathMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5;
        public Tweener tween;
        float startSpeed;

        public void StartMove()
        {
            var path = new PlugVector3Path(waypoints.Select(w => w.position).ToArray());
            float length = 0;
            for (int i = 1; i < waypoints.Length; i++) length += Vector3.Distance(waypoints[i - 1].position, waypoints[i].position);
            startSpeed = speed;
            tween = HOTween.To(transform, length / speed, new TweenParms().Prop("position", path).Ease(EaseType.Linear));
        }

        public void Pause() => tween?.Pause();
        public void Resume() => tween?.Play();

        public void ChangeSpeed(float value)
        {
            speed = value;
            if (tween != null) tween.timeScale = value / startSpeed;
        }
    }

    public class splineMove : PathMove { }
    public class navMove : PathMove
    {
        public void Pause(bool stopAgent) => Pause();
    }

    public class minimalMove : PathMove
    {
        public enum OrientToPathType { none, to2D, to3D }
        public OrientToPathType orientToPath;
        public float lookAhead;
    }
}
