// Stand-in for the Unity engine: rect transforms keep their layout values; the rect follows sizeDelta.
namespace UnityEngine
{
    /// <summary>
    /// The rect here is built only from sizeDelta and pivot. Unity also uses the anchors and the
    /// parent's size, so a stretched rect there is the parent's size plus sizeDelta.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
        public Vector3 anchoredPosition3D { get => anchoredPosition; set => anchoredPosition = value; }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);

        public enum Axis { Horizontal, Vertical }
        public enum Edge { Left, Right, Top, Bottom }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
            => sizeDelta = axis == Axis.Horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);

        /// <summary>
        /// This does nothing in this stub. In Unity it moves the anchors to the given edge and sets
        /// the inset and the size.
        /// </summary>
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size) { }

        public void GetWorldCorners(Vector3[] fourCornersArray) => GetLocalCorners(fourCornersArray, position);

        public void GetLocalCorners(Vector3[] fourCornersArray) => GetLocalCorners(fourCornersArray, Vector3.zero);

        private void GetLocalCorners(Vector3[] corners, Vector3 origin)
        {
            var r = rect;
            corners[0] = origin + new Vector3(r.xMin, r.yMin);
            corners[1] = origin + new Vector3(r.xMin, r.yMax);
            corners[2] = origin + new Vector3(r.xMax, r.yMax);
            corners[3] = origin + new Vector3(r.xMax, r.yMin);
        }

        public void ForceUpdateRectTransforms() { }
    }
}
