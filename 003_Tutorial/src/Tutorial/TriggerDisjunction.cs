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
    public TriggerConjunction[] conjunctions = new TriggerConjunction[0];

    /// <summary>
    /// How the data joins the conjunctions; the tutor holds a disjunction when any one of them holds.
    /// </summary>
    public string conjunctionLogic;

    public TriggerDisjunction() {
    }

    public TriggerDisjunction(string conjunctionLogic, TriggerConjunction[] conjunctions) {
        this.conjunctionLogic = conjunctionLogic;
        this.conjunctions = conjunctions;
    }
}
}
