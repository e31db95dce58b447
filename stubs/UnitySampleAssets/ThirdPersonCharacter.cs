// Stand-in for the sample assets' third-person character: Move walks by move × deltaTime and
// turns to face lookPos. There is no animation or physics.
using UnityEngine;

namespace UnitySampleAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour
    {
        public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
        {
            transform.position += move * Time.deltaTime;
            Vector3 look = lookPos - transform.position;
            look.y = 0;
            if (look.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(look);
        }
    }
}
