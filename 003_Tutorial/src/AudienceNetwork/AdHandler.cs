/*
 * A MonoBehaviour holding a static action queue beside three methods, none of which, as shown,
 * touches the queue.
 */
namespace AudienceNetwork
{
    using System;
    using UnityEngine;
    using System.Collections.Generic;

    public class AdHandler : MonoBehaviour
    {
        /// <summary>
        /// Static, so every AdHandler shares this one queue.
        /// </summary>
        private static readonly Queue<Action> executeOnMainThreadQueue = new Queue<Action>();
        public void ExecuteOnMainThread(Action action)
        {
            
        }

        private void Update()
        {
            
        }

        public void RemoveFromParent()
        {

        }
    }
}
