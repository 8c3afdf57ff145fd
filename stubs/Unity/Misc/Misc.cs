// Stand-in for small pieces of the Unity engine that the game names: Space (transform spaces), BoundsInt (integer
// bounds, kept as set) and a Tilemap component that keeps nothing.
namespace UnityEngine
{
    public enum Space { World, Self }

    public struct BoundsInt
    {
        public Vector3Int size { get; set; }
    }
}

namespace UnityEngine.Tilemaps
{
    public sealed class Tilemap : Behaviour { }
}
