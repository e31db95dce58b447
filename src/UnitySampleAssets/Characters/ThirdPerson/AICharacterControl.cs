using UnityEngine;

namespace UnitySampleAssets.Characters.ThirdPerson
{
    [RequireComponent(typeof (ThirdPersonCharacter))]
	[RequireComponent(typeof(UnityEngine.NavMeshAgent))]
    public class AICharacterControl : MonoBehaviour
    {
        public UnityEngine.NavMeshAgent agent { get; private set; }             // the navmesh agent required for the path finding
        public ThirdPersonCharacter character { get; private set; } // the character we are controlling
        public Transform target;                                    // target to aim for

        private Vector3 targetPos;
        public float targetChangeTolerance = 1f;

		private void Start()
        {
            // get the components on the object we need ( should not be null due to require component so no need to check )
			agent = GetComponentInChildren<UnityEngine.NavMeshAgent>();
            character = GetComponent<ThirdPersonCharacter>();
		}

		private void Update()
        {
            if (target != null)
            {
                // Re-path only when the target has moved more than targetChangeTolerance from the
                // last destination, so SetDestination is not called every frame. With a tolerance
                // of 1, a 0.5 move keeps the old path.
                if ((target.position - targetPos).magnitude > targetChangeTolerance)
                {
                    targetPos = target.position;
                    agent.SetDestination(targetPos);
                }

                // Keeps the agent on the character's position each frame, so desiredVelocity is
                // measured from where the character actually stands.
                agent.transform.position = transform.position;
				// The character is moved by the agent's desired velocity while facing the current
				// destination.
				character.Move(agent.desiredVelocity, false, false, targetPos);
            }
            else
            {
                // We still need to call the character's move function, but we send zeroed input as the move param.
                character.Move(Vector3.zero, false, false, transform.position + transform.forward * 100);
            }
        }


        public void SetTarget(Transform target)
        {
            this.target = target;
        }
    }
}
