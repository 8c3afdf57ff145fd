// Stand-in for Entitas: the exception thrown when the ECS is misused; the hint says how to avoid it.
using System;

namespace Entitas
{
    public class EntitasException : Exception
    {
        public EntitasException(string message, string hint)
            : base(hint != null ? message + "\n" + hint : message)
        {
        }
    }
}
