// Stand-in for the engine's Transform: a parent/child hierarchy with local and world position,
// rotation and scale worked out with quaternion maths.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The transform of a UI object.</summary>
    public sealed class RectTransform : Transform { }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent0;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parent0;
            // Reparenting keeps the world position and rotation but leaves localScale unchanged,
            // so the world scale changes under a scaled parent. Unity's parent setter also adjusts
            // the local scale to keep the world scale.
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parent0?.children.Remove(this);
                parent0 = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root => parent0 == null ? this : parent0.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string name) => Find(name);

        /// <summary>
        /// Multiplies the scales axis by axis and ignores rotation. In Unity, a rotated child under
        /// a parent with unequal scales gets a skewed world scale, which this stub does not model.
        /// </summary>
        public Vector3 lossyScale => parent0 == null ? localScale : Vector3.Scale(parent0.lossyScale, localScale);

        public Vector3 position
        {
            get => parent0 == null ? localPosition : parent0.TransformPoint(localPosition);
            set => localPosition = parent0 == null ? value : parent0.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent0 == null ? localRotation : parent0.rotation * localRotation;
            set => localRotation = parent0 == null ? value : Quaternion.Inverse(parent0.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 s = lossyScale, p = Quaternion.Inverse(rotation) * (point - position);
            return new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
        }

        // In the object's own space, as the engine's default.
        public void Translate(float x, float y, float z) => position += TransformDirection(new Vector3(x, y, z));
        public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition)
        {
            if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position);
        }
    }
}
