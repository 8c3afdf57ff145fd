// Stand-in for the Unity engine's UI base (UnityEngine.EventSystems.UIBehaviour): a MonoBehaviour that UI controls derive from.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }
}
