using System;
using UnityEngine.Purchasing;

namespace RenvoLin.IAP.Runtime
{
    /// <summary>The store could not be initialised.</summary>
    public class IAPException : Exception
    {
        public IAPException(InitializationFailureReason reason) : base("Store initialization failed: " + reason)
        {
        }
    }
}
