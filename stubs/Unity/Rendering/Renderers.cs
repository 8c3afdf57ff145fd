// Stand-in for the Unity engine's renderers (UnityEngine.Renderer and kin): they keep what they would draw
// (sprite, color, sorting, line points); a sprite's bounds follow its sprite, position and scale. Nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private int m_SortingOrder;

        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }

        public Bounds bounds
        {
            get
            {
                var local = m_Sprite != null ? m_Sprite.bounds : new Bounds(Vector3.zero, Vector3.zero);
                return new Bounds(transform.position + local.center, Vector3.Scale(local.size, transform.lossyScale));
            }
        }
    }

    public sealed class LineRenderer : Renderer
    {
        [SerializeField] private Vector3[] m_Positions = new Vector3[0];

        public int positionCount
        {
            get => m_Positions.Length;
            set => System.Array.Resize(ref m_Positions, value);
        }

        public void SetPositions(Vector3[] positions)
        {
            var copy = new Vector3[m_Positions.Length];
            System.Array.Copy(positions, copy, System.Math.Min(positions.Length, copy.Length));
            m_Positions = copy;
        }
    }

    public sealed class SpriteMask : Renderer { }
}
