// Stand-in for the Unity engine: Transform, with parents, left-handed rotations applied z, x, y
// like Unity's Euler angles, and angles read back in 0 to 360.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 euler;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 localEulerAngles
        {
            get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); }
            set { euler = value; }
        }

        public Vector3 eulerAngles
        {
            get { return parentTransform == null ? localEulerAngles : Sum(parentTransform.eulerAngles, euler); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.Direction(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseDirection(value - parentTransform.position); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position, angles = eulerAngles;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = world;
            euler = newParent == null ? angles : angles - newParent.eulerAngles;
        }

        public Transform GetChild(int index) { return children[index]; }

        public void Translate(Vector3 translation) { position = position + Direction(translation); }

        static float Wrap(float angle) { angle %= 360f; return angle < 0f ? angle + 360f : angle; }
        static Vector3 Sum(Vector3 a, Vector3 b) { return new Vector3(Wrap(a.x + b.x), Wrap(a.y + b.y), Wrap(a.z + b.z)); }

        // Turns a local direction into the world's: z first, then x, then y, then the parents'.
        internal Vector3 Direction(Vector3 v)
        {
            v = Turn(Turn(Turn(v, euler.z, 0, 1), euler.x, 1, 2), euler.y, 2, 0);
            return parentTransform == null ? v : parentTransform.Direction(v);
        }

        Vector3 InverseDirection(Vector3 v)
        {
            if (parentTransform != null) v = parentTransform.InverseDirection(v);
            return Turn(Turn(Turn(v, -euler.y, 2, 0), -euler.x, 1, 2), -euler.z, 0, 1);
        }

        // Rotates the pair of axes (a, b) by the angle in degrees: (x, y) about z, (y, z) about x,
        // (z, x) about y.
        static Vector3 Turn(Vector3 v, float degrees, int a, int b)
        {
            if (degrees == 0f) return v;
            double r = degrees * System.Math.PI / 180.0, cos = System.Math.Cos(r), sin = System.Math.Sin(r);
            float[] c = { v.x, v.y, v.z };
            float ca = c[a], cb = c[b];
            c[a] = (float)(ca * cos - cb * sin);
            c[b] = (float)(ca * sin + cb * cos);
            return new Vector3(c[0], c[1], c[2]);
        }
    }
}
