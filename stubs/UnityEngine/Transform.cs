// Stand-in for the Unity engine (not Unity's code): Transform (place in the tree, position, rotation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Stores only local position, Euler angles and scale; every world value (position, rotation,
    /// lossyScale) is recomputed on each read by walking up the parents, and the world setters
    /// convert back through the parent's current values.
    /// </summary>
    public class Transform : Component
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();
        Vector3 mLocalPosition;
        Vector3 mLocalEuler;            // kept as set (0..360), the rotation is derived from it
        Vector3 mLocalScale = new Vector3(1, 1, 1);

        internal Transform()
        {
        }

        // Rule 1 under this transform: '/'-paths, a single name matches any descendant (nearest first),
        // and a missing object is created blank.
        public Transform FindChild(string name)
        {
            // Never returns null, unlike Unity's Transform.FindChild, which gives null when
            // nothing matches.
            return Engine.FindUnder(this, name).transform;
        }

        // ---- position, rotation, scale ----

        public Vector3 localPosition
        {
            get { return mLocalPosition; }
            set { mLocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return mLocalScale; }
            set { mLocalScale = value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                if (mParent is null)
                    return mLocalScale;
                return Vector3.Scale(mParent.lossyScale, mLocalScale);
            }
        }

        public Vector3 localEulerAngles
        {
            get { return mLocalEuler; }
            set { mLocalEuler = Quaternion.NormalizeAngles(value); }
        }

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(mLocalEuler); }
            set { mLocalEuler = value.eulerAngles; }
        }

        public Quaternion rotation
        {
            get
            {
                Quaternion q = mParent is null ? localRotation : mParent.rotation * localRotation;
                // With w >= 0, as Unity's LookAt gives it (q and -q are the same rotation).
                return q.w < 0 ? new Quaternion(-q.x, -q.y, -q.z, -q.w) : q;
            }
            set
            {
                if (mParent is null)
                    localRotation = value;
                else
                    localRotation = Quaternion.Inverse(mParent.rotation) * value;
            }
        }

        public Vector3 eulerAngles
        {
            get { return mParent is null ? mLocalEuler : rotation.eulerAngles; }
            set
            {
                if (mParent is null)
                    localEulerAngles = value;
                else
                    rotation = Quaternion.Euler(value);
            }
        }

        public Vector3 position
        {
            get
            {
                if (mParent is null)
                    return mLocalPosition;
                return mParent.position + mParent.rotation * Vector3.Scale(mParent.lossyScale, mLocalPosition);
            }
            set
            {
                if (mParent is null)
                {
                    mLocalPosition = value;
                    return;
                }
                Vector3 local = Quaternion.Inverse(mParent.rotation) * (value - mParent.position);
                Vector3 s = mParent.lossyScale;
                mLocalPosition = new Vector3(
                    s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
            }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        // About the object's own axes.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        // Turns so that forward (z) points at the point, with no roll.
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.x == 0 && d.y == 0 && d.z == 0)
                return;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180.0 / Math.PI);
            float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180.0 / Math.PI);
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }

        internal void CopyLocalFrom(Transform other)
        {
            mLocalPosition = other.mLocalPosition;
            mLocalEuler = other.mLocalEuler;
            mLocalScale = other.mLocalScale;
        }
    }
}
