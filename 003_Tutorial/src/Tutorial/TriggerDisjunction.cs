using Entitas;
using System;
using System.Collections.Generic;

namespace Tutorial {
[Serializable]
public class TriggerDisjunction
{
    /// <summary>
    /// Serializable list of TriggerConjunction groups; starts empty rather than null.
    /// </summary>
    public List<TriggerConjunction> conjunctions = new List<TriggerConjunction>();
}
}
