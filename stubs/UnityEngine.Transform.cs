// Stand-in for Unity's Transform: a pose relative to the parent, so that a child follows its
// parent and reparenting keeps the world pose. Scale is not kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parent_transform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 local_position = Vector3.zero;
        Quaternion local_rotation = Quaternion.identity;

        public Vector3 localPosition { get { return local_position; } set { local_position = value; } }
        public Quaternion localRotation { get { return local_rotation; } set { local_rotation = value; } }

        public Vector3 position
        {
            // Only the parent's rotation and offset are applied here. Unlike Unity, parent scale
            // is not applied, so a scaled parent does not stretch a child's offset.
            get { return parent == null ? local_position : parent.rotation * local_position + parent.position; }
            set { local_position = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? local_rotation : parent.rotation * local_rotation; }
            set { local_rotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Transform parent
        {
            get { return parent_transform; }
            set
            {
                Vector3 world_position = position;
                Quaternion world_rotation = rotation;
                Engine.change_activation(gameObject, () =>
                {
                    if (parent_transform != null) parent_transform.children.Remove(this);
                    parent_transform = value;
                    if (value != null) value.children.Add(this);
                });
                position = world_position;
                rotation = world_rotation;
            }
        }

        // Links a child without keeping its world pose, for Instantiate's copies.
        internal void attach(Transform new_parent)
        {
            parent_transform = new_parent;
            new_parent.children.Add(this);
        }

        internal void detach()
        {
            if (parent_transform != null) parent_transform.children.Remove(this);
            parent_transform = null;
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Transform root { get { return parent == null ? this : parent.root; } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

        public void Rotate(float xAngle, float yAngle, float zAngle) { local_rotation = local_rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

        // The old Unity overload: the angle is in radians, around a world axis through the object.
        public void RotateAround(Vector3 axis, float angle) { rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation; }
    }
}
