// Stand-in for Unity's Transform (the engine cannot be had here): hierarchy, local/world position, rotation, scale.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Transform, this one cannot be enumerated with foreach. Children are reached
    /// only through childCount with GetChild, or through Find.
    /// </summary>
    public class Transform : Component
    {
        private Transform parent_;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get { return (object)parent_ == null ? localPosition : parent_.TransformPoint(localPosition); }
            set { localPosition = (object)parent_ == null ? value : parent_.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return (object)parent_ == null ? localRotation : parent_.rotation * localRotation; }
            set { localRotation = (object)parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get { return (object)parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale); }
        }

        public Transform parent
        {
            get { return parent_; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parent_))
                return;
            bool was = gameObject.activeInHierarchy;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            Detach();
            parent_ = p;
            if ((object)p != null)
                p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                localScale = (object)p == null ? scale : Divide(scale, p.lossyScale);
            }
            if (was != gameObject.activeInHierarchy)
                gameObject.ActivateTree(!was);
        }

        internal void Detach()
        {
            if ((object)parent_ != null)
                parent_.children.Remove(this);
            parent_ = null;
        }

        public int childCount
        {
            get { return children.Count; }
        }

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
        /// throws its own exception for a child out of bounds.
        /// </summary>
        public Transform GetChild(int index)
        {
            return children[index];
        }

        // A direct child by name, or a path "a/b" of children.
        public Transform Find(string name)
        {
            Transform t = this;
            string[] parts = name.Split('/');
            for (int k = 0; k < parts.Length && (object)t != null; k++)
            {
                Transform next = null;
                for (int i = 0; i < t.children.Count && (object)next == null; i++)
                {
                    if (t.children[i].name == parts[k])
                        next = t.children[i];
                }
                t = next;
            }
            return t;
        }

        public void Translate(Vector3 translation)
        {
            position += TransformDirection(translation);
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        public void Rotate(float x, float y, float z)
        {
            Rotate(new Vector3(x, y, z));
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 v = localRotation * Vector3.Scale(localScale, point) + localPosition;
            return (object)parent_ == null ? v : parent_.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 v = (object)parent_ == null ? point : parent_.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(localRotation) * (v - localPosition), localScale);
        }

        private static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }
    }
}
