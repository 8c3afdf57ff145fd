// Stand-in for the Unity engine's cameras (UnityEngine.Camera): settings are kept; points map between world and
// screen as an orthographic camera at the camera's position and rotation would map them. Nothing is rendered.
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public enum CameraType { Game = 1, SceneView = 2, Preview = 4 }

    public sealed class Camera : Behaviour
    {
        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private Color m_BackgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        [SerializeField] private CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
        [SerializeField] private Rect m_Rect = new Rect(0, 0, 1, 1);
        [SerializeField] private float m_Depth;
        [SerializeField] private CameraType m_CameraType = CameraType.Game;
        private RenderTexture m_TargetTexture;

        /// <summary>The first enabled camera tagged MainCamera; the first scene has one, so one is made when none is there.</summary>
        public static Camera main
        {
            get
            {
                var camera = Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
                if (camera != null) return camera;
                // Unity returns null when no such camera exists, but here a new tagged camera is
                // made, so callers never get null.
                var go = new GameObject("Main Camera") { tag = "MainCamera" };
                return go.AddComponent<Camera>();
            }
        }

        public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
        public Color backgroundColor { get => m_BackgroundColor; set => m_BackgroundColor = value; }
        public CameraClearFlags clearFlags { get => m_ClearFlags; set => m_ClearFlags = value; }
        public Rect rect { get => m_Rect; set => m_Rect = value; }
        public float depth { get => m_Depth; set => m_Depth = value; }
        public RenderTexture targetTexture { get => m_TargetTexture; set => m_TargetTexture = value; }
        public CameraType cameraType { get => m_CameraType; set => m_CameraType = value; }

        private float UnitsPerPixel => 2f * m_OrthographicSize / Screen.height;

        /// <summary>
        /// Always maps orthographically over the whole screen and ignores rect; Unity uses the
        /// camera's projection (perspective by default) and its pixel rect.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var offset = position - transform.position;
            float k = 1f / UnitsPerPixel;
            return new Vector3(Screen.width / 2f + Vector3.Dot(offset, transform.right) * k,
                Screen.height / 2f + Vector3.Dot(offset, transform.up) * k, Vector3.Dot(offset, transform.forward));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float k = UnitsPerPixel;
            return transform.position + transform.right * ((position.x - Screen.width / 2f) * k)
                + transform.up * ((position.y - Screen.height / 2f) * k) + transform.forward * position.z;
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
    }
}
