// Plain stand-in for the Unity engine's Transform and RectTransform, not the engine itself. Every
// object here carries a RectTransform; its anchoredPosition is the local x and y.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        // Keeps the local values, as the scripts' SetParent(parent, false) asks.
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent = parent;
        }

        public bool IsChildOf(Transform ancestor)
        {
            return this == ancestor || (parent != null && parent.IsChildOf(ancestor));
        }

        // Moves along the object's own axes by a distance in world units.
        public void Translate(Vector3 translation)
        {
            Vector3 world = rotation * translation;
            localPosition = localPosition + (parent == null ? world : parent.InverseTransformVector(world));
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parent == null ? inParent : parent.TransformPoint(inParent);
        }

        public Vector3 InverseTransformVector(Vector3 vector)
        {
            Vector3 local = Quaternion.Inverse(localRotation) * (parent == null ? vector : parent.InverseTransformVector(vector));
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
