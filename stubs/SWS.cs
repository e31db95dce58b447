// Stand-in for the waypoint movement plug-in (SWS): splineMove and minimalMove move their object
// along a path of waypoints at a speed, through a HOTween tween that can pause and resume; navMove
// walks its NavMeshAgent from waypoint to waypoint.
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

        public void StartMove()
        {
            var path = new PlugVector3Path(waypoints.Select(w => w.position).ToArray());
            float length = 0;
            for (int i = 1; i < waypoints.Length; i++) length += Vector3.Distance(waypoints[i - 1].position, waypoints[i].position);
            tween = HOTween.To(transform, length / speed, new TweenParms().Prop("position", path).Ease(EaseType.Linear));
        }

        public void Pause() => tween?.Pause();
        public void Resume() => tween?.Play();
    }

    public class splineMove : PathMove { }

    /// <summary>Walks its NavMeshAgent from waypoint to waypoint; the agent takes its speed.</summary>
    public class navMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5;
        int point = -1;
        bool paused;
        NavMeshAgent agent => GetComponent<NavMeshAgent>();

        public void StartMove()
        {
            point = 0;
            ChangeSpeed(speed);
            Resume();
        }
        public void Pause(bool stopAgent) => paused = true;
        public void Resume()
        {
            paused = false;
            if (point >= 0 && point < waypoints.Length) agent.SetDestination(waypoints[point].position);
        }
        public void ChangeSpeed(float value) => agent.speed = speed = value;

        void Update()
        {
            if (point < 0 || paused || agent.remainingDistance > agent.stoppingDistance) return;
            point++;
            Resume();
        }
    }

    public class minimalMove : PathMove
    {
        public enum OrientToPathType { none, to2D, to3D }
        public OrientToPathType orientToPath;
        public float lookAhead;
    }
}
