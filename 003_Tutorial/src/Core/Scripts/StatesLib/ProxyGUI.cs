/*
 * A state UI that builds its window from windowPrefab under content on the first Show and reuses
 * it afterwards, switching only its GameObject on with Show and off with Hide.
 */
using UnityEngine;
using Core.Scripts.StatesLib;

namespace Core.Scripts.StatesLib
{
    public class ProxyGUI<T> : StateUI where T : MonoBehaviour
    {
        public Transform content;  

        public T windowPrefab;

        [System.NonSerialized, HideInInspector]
        public T window;

        public override void Show()
        {
            if (window == null)
                window = Instantiate(windowPrefab, content);

            window.gameObject.SetActive(true);
        }

        public override void Hide()
        {
            // Hide before any Show does nothing, since no window exists yet.
            if (window != null)
            {
                window.gameObject.SetActive(false);
            }
        }
    }
}
