public sealed partial class EconomicEntity : Entitas.Entity, ITimerEntity, ITimerStoppedEntity {

    /// <summary>
    /// Reads the component stored at this type's lookup index and casts it to its concrete type.
    /// Check hasAnyBuildingsBoostListener first, because Entitas's GetComponent throws when that
    /// slot is empty rather than returning null, and the Remove overload further down relies on
    /// this getter.
    /// </summary>
    public AnyBuildingsBoostListenerComponent anyBuildingsBoostListener { get { return ((AnyBuildingsBoostListenerComponent)GetComponent(EconomicComponentsLookup.AnyBuildingsBoostListener)); } }
    /// <summary>
    /// True only while a component occupies the AnyBuildingsBoostListener index. The
    /// single-listener Add below uses it to choose between extending the stored list and starting a
    /// new one.
    /// </summary>
    public bool hasAnyBuildingsBoostListener { get { return HasComponent(EconomicComponentsLookup.AnyBuildingsBoostListener); } }

    /// <summary>
    /// Attaches a new component that holds the caller's list by reference, so the caller and the
    /// component share one list object. Entitas's AddComponent throws if this component is already
    /// present, so use the Replace variant when it may exist. A bare null argument matches both
    /// this overload and the single-listener one, so it needs a cast to compile.
    /// </summary>
    public void AddAnyBuildingsBoostListener(System.Collections.Generic.List<IAnyBuildingsBoostListener> newValue) {
        var index = EconomicComponentsLookup.AnyBuildingsBoostListener;
        // CreateComponent can return a pooled instance of the component type, which is why every
        // field is assigned before the component is attached.
        var component = (AnyBuildingsBoostListenerComponent)CreateComponent(index, typeof(AnyBuildingsBoostListenerComponent));
        component.anyBuildingsBoostList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Built the same way as the Add above. ReplaceComponent also works when the component is
    /// missing, in which case it adds it. When the component is present it raises the entity's
    /// replaced event, and that event is how the in-place list edits made by the helpers below
    /// become visible.
    /// </summary>
    public void ReplaceAnyBuildingsBoostListener(System.Collections.Generic.List<IAnyBuildingsBoostListener> newValue) {
        var index = EconomicComponentsLookup.AnyBuildingsBoostListener;
        var component = (AnyBuildingsBoostListenerComponent)CreateComponent(index, typeof(AnyBuildingsBoostListenerComponent));
        component.anyBuildingsBoostList = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the listener component and its list in one step. Entitas throws if the component is
    /// not present, so guard with hasAnyBuildingsBoostListener when unsure.
    /// </summary>
    public void RemoveAnyBuildingsBoostListener() {
        RemoveComponent(EconomicComponentsLookup.AnyBuildingsBoostListener);
    }

    /// <summary>
    /// Appends one listener and creates the list on first use. Example: with no component, listener
    /// a produces a new list [a], attached through Replace. Adding b then edits that same list to
    /// [a, b] and replaces again. Duplicates are not checked, so adding a twice stores it twice.
    /// </summary>
    public void AddAnyBuildingsBoostListener(IAnyBuildingsBoostListener value) {
        var listeners = hasAnyBuildingsBoostListener
            ? anyBuildingsBoostListener.anyBuildingsBoostList
            : new System.Collections.Generic.List<IAnyBuildingsBoostListener>();
        // The list is changed in place first. List.Add notifies nobody, so the Replace call that
        // follows is what turns this change into a component event.
        listeners.Add(value);
        ReplaceAnyBuildingsBoostListener(listeners);
    }

    /// <summary>
    /// Requires the component to be present, because the first line reads it unconditionally.
    /// Removing a listener that is not in the list changes nothing but still goes through Replace.
    /// Example: [a, b] minus a leaves [b] and the component is replaced. Removing b then leaves an
    /// empty list, which removes the component under the default flag, or with false keeps an empty
    /// component so hasAnyBuildingsBoostListener stays true.
    /// </summary>
    public void RemoveAnyBuildingsBoostListener(IAnyBuildingsBoostListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyBuildingsBoostListener.anyBuildingsBoostList;
        // List.Remove takes out only the first matching entry, so a listener added twice needs two
        // calls before it is gone.
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyBuildingsBoostListener();
        } else {
            ReplaceAnyBuildingsBoostListener(listeners);
        }
    }

    /// <summary>
    /// Typed accessor for the current-skin listener component. Like every getter here, it throws
    /// when the component is absent instead of returning null.
    /// </summary>
    public AnyCurrentSkinListenerComponent anyCurrentSkinListener { get { return ((AnyCurrentSkinListenerComponent)GetComponent(EconomicComponentsLookup.AnyCurrentSkinListener)); } }
    public bool hasAnyCurrentSkinListener { get { return HasComponent(EconomicComponentsLookup.AnyCurrentSkinListener); } }

    /// <summary>
    /// Stores the given list as is: the entity keeps a reference to the caller's list rather than a
    /// copy, so later edits to it change the component without any event.
    /// </summary>
    public void AddAnyCurrentSkinListener(System.Collections.Generic.List<IAnyCurrentSkinListener> newValue) {
        var index = EconomicComponentsLookup.AnyCurrentSkinListener;
        var component = (AnyCurrentSkinListenerComponent)CreateComponent(index, typeof(AnyCurrentSkinListenerComponent));
        component.anyCurrentSkinList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new component object even when the list is the one already stored, because Entitas
    /// swaps whole component instances rather than single fields.
    /// </summary>
    public void ReplaceAnyCurrentSkinListener(System.Collections.Generic.List<IAnyCurrentSkinListener> newValue) {
        var index = EconomicComponentsLookup.AnyCurrentSkinListener;
        var component = (AnyCurrentSkinListenerComponent)CreateComponent(index, typeof(AnyCurrentSkinListenerComponent));
        component.anyCurrentSkinList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyCurrentSkinListener() {
        RemoveComponent(EconomicComponentsLookup.AnyCurrentSkinListener);
    }

    /// <summary>
    /// If hasAnyCurrentSkinListener is true the stored list is extended, otherwise a new empty list
    /// is made. Either way the list goes back onto the entity through
    /// ReplaceAnyCurrentSkinListener, which also covers the first-time case because Replace adds a
    /// missing component.
    /// </summary>
    public void AddAnyCurrentSkinListener(IAnyCurrentSkinListener value) {
        var listeners = hasAnyCurrentSkinListener
            ? anyCurrentSkinListener.anyCurrentSkinList
            : new System.Collections.Generic.List<IAnyCurrentSkinListener>();
        listeners.Add(value);
        ReplaceAnyCurrentSkinListener(listeners);
    }

    /// <summary>
    /// Passing removeComponentWhenEmpty as false lets the component outlive its last listener.
    /// Example: [a] minus a with false gives Count 0, so the else branch replaces with the empty
    /// list, and a later AddAnyCurrentSkinListener(b) reuses that same list object.
    /// </summary>
    public void RemoveAnyCurrentSkinListener(IAnyCurrentSkinListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyCurrentSkinListener.anyCurrentSkinList;
        listeners.Remove(value);
        // Both conditions must hold. The flag only matters once the list has just become empty,
        // and a non-empty list is always written back through Replace.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyCurrentSkinListener();
        } else {
            ReplaceAnyCurrentSkinListener(listeners);
        }
    }

    /// <summary>
    /// EconomicComponentsLookup.AnyEnergyListener is the slot used by this getter, the has check
    /// and every writer below. All of them must name the same index so that reads and writes meet
    /// in one slot.
    /// </summary>
    public AnyEnergyListenerComponent anyEnergyListener { get { return ((AnyEnergyListenerComponent)GetComponent(EconomicComponentsLookup.AnyEnergyListener)); } }
    public bool hasAnyEnergyListener { get { return HasComponent(EconomicComponentsLookup.AnyEnergyListener); } }

    /// <summary>
    /// Attaching this component with an empty list is allowed. In that case hasAnyEnergyListener
    /// reports true even though the list holds no listeners.
    /// </summary>
    public void AddAnyEnergyListener(System.Collections.Generic.List<IAnyEnergyListener> newValue) {
        var index = EconomicComponentsLookup.AnyEnergyListener;
        var component = (AnyEnergyListenerComponent)CreateComponent(index, typeof(AnyEnergyListenerComponent));
        component.anyEnergyList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this instead of Add when the component may already exist. It works for both the present
    /// and the missing case.
    /// </summary>
    public void ReplaceAnyEnergyListener(System.Collections.Generic.List<IAnyEnergyListener> newValue) {
        var index = EconomicComponentsLookup.AnyEnergyListener;
        var component = (AnyEnergyListenerComponent)CreateComponent(index, typeof(AnyEnergyListenerComponent));
        component.anyEnergyList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyEnergyListener() {
        RemoveComponent(EconomicComponentsLookup.AnyEnergyListener);
    }

    /// <summary>
    /// Example: two calls with listeners x and y on an entity without the component. The first sees
    /// hasAnyEnergyListener false and creates [x]. The second sees true and grows the stored list
    /// to [x, y]. Each call ends in a replace.
    /// </summary>
    public void AddAnyEnergyListener(IAnyEnergyListener value) {
        var listeners = hasAnyEnergyListener
            ? anyEnergyListener.anyEnergyList
            : new System.Collections.Generic.List<IAnyEnergyListener>();
        listeners.Add(value);
        ReplaceAnyEnergyListener(listeners);
    }

    /// <summary>
    /// If the component is missing, reading anyEnergyListener throws before anything is removed, so
    /// callers that are unsure should test hasAnyEnergyListener first.
    /// </summary>
    public void RemoveAnyEnergyListener(IAnyEnergyListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyEnergyListener.anyEnergyList;
        listeners.Remove(value);
        // Under the default flag, the last removal detaches the component instead of replacing it.
        // Observers therefore get a removal rather than a replacement holding an empty list.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyEnergyListener();
        } else {
            ReplaceAnyEnergyListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the energy-stats listener component. It throws when the component is absent.
    /// </summary>
    public AnyEnergyStatsListenerComponent anyEnergyStatsListener { get { return ((AnyEnergyStatsListenerComponent)GetComponent(EconomicComponentsLookup.AnyEnergyStatsListener)); } }
    public bool hasAnyEnergyStatsListener { get { return HasComponent(EconomicComponentsLookup.AnyEnergyStatsListener); } }

    /// <summary>
    /// The list is kept by reference, so passing a list that is also used elsewhere makes both
    /// places share it.
    /// </summary>
    public void AddAnyEnergyStatsListener(System.Collections.Generic.List<IAnyEnergyStatsListener> newValue) {
        var index = EconomicComponentsLookup.AnyEnergyStatsListener;
        var component = (AnyEnergyStatsListenerComponent)CreateComponent(index, typeof(AnyEnergyStatsListenerComponent));
        component.anyEnergyStatsList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole component at the AnyEnergyStatsListener index, adding it if it was
    /// missing.
    /// </summary>
    public void ReplaceAnyEnergyStatsListener(System.Collections.Generic.List<IAnyEnergyStatsListener> newValue) {
        var index = EconomicComponentsLookup.AnyEnergyStatsListener;
        var component = (AnyEnergyStatsListenerComponent)CreateComponent(index, typeof(AnyEnergyStatsListenerComponent));
        component.anyEnergyStatsList = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the component no matter how many listeners its list still holds.
    /// </summary>
    public void RemoveAnyEnergyStatsListener() {
        RemoveComponent(EconomicComponentsLookup.AnyEnergyStatsListener);
    }

    /// <summary>
    /// Example with no component yet: hasAnyEnergyStatsListener is false, so a new list is made, it
    /// receives the listener (Count 1), and ReplaceAnyEnergyStatsListener attaches it.
    /// </summary>
    public void AddAnyEnergyStatsListener(IAnyEnergyStatsListener value) {
        var listeners = hasAnyEnergyStatsListener
            ? anyEnergyStatsListener.anyEnergyStatsList
            : new System.Collections.Generic.List<IAnyEnergyStatsListener>();
        listeners.Add(value);
        ReplaceAnyEnergyStatsListener(listeners);
    }

    /// <summary>
    /// Example: [p, q, p] minus p removes only the first p, leaving [q, p] with Count 2, so the
    /// component is replaced rather than removed.
    /// </summary>
    public void RemoveAnyEnergyStatsListener(IAnyEnergyStatsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyEnergyStatsListener.anyEnergyStatsList;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyEnergyStatsListener();
        } else {
            ReplaceAnyEnergyStatsListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the fast-calculate listener component. Test hasAnyFastCalculateListener before
    /// reading.
    /// </summary>
    public AnyFastCalculateListenerComponent anyFastCalculateListener { get { return ((AnyFastCalculateListenerComponent)GetComponent(EconomicComponentsLookup.AnyFastCalculateListener)); } }
    public bool hasAnyFastCalculateListener { get { return HasComponent(EconomicComponentsLookup.AnyFastCalculateListener); } }

    /// <summary>
    /// Throws through Entitas if the component is already attached. The single-listener helper
    /// avoids that by always going through Replace.
    /// </summary>
    public void AddAnyFastCalculateListener(System.Collections.Generic.List<IAnyFastCalculateListener> newValue) {
        var index = EconomicComponentsLookup.AnyFastCalculateListener;
        var component = (AnyFastCalculateListenerComponent)CreateComponent(index, typeof(AnyFastCalculateListenerComponent));
        component.anyFastCalculateList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The new component refers to newValue. Any list previously held by the old component is not
    /// cleared here.
    /// </summary>
    public void ReplaceAnyFastCalculateListener(System.Collections.Generic.List<IAnyFastCalculateListener> newValue) {
        var index = EconomicComponentsLookup.AnyFastCalculateListener;
        var component = (AnyFastCalculateListenerComponent)CreateComponent(index, typeof(AnyFastCalculateListenerComponent));
        component.anyFastCalculateList = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// After this call hasAnyFastCalculateListener is false, and the next single-listener Add
    /// starts from a new empty list.
    /// </summary>
    public void RemoveAnyFastCalculateListener() {
        RemoveComponent(EconomicComponentsLookup.AnyFastCalculateListener);
    }

    /// <summary>
    /// On the first call the list is created here. On later calls the list already stored on the
    /// component is extended, so all listeners added this way share one list.
    /// </summary>
    public void AddAnyFastCalculateListener(IAnyFastCalculateListener value) {
        var listeners = hasAnyFastCalculateListener
            ? anyFastCalculateListener.anyFastCalculateList
            : new System.Collections.Generic.List<IAnyFastCalculateListener>();
        listeners.Add(value);
        ReplaceAnyFastCalculateListener(listeners);
    }

    /// <summary>
    /// The removeComponentWhenEmpty default of true means a caller that passes only the listener
    /// detaches the component once the list empties.
    /// </summary>
    public void RemoveAnyFastCalculateListener(IAnyFastCalculateListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyFastCalculateListener.anyFastCalculateList;
        listeners.Remove(value);
        // Count is read after the Remove, so it reflects the list without the removed entry. For
        // example, a single-entry list reaches 0 here.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyFastCalculateListener();
        } else {
            ReplaceAnyFastCalculateListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the money listener component at the AnyMoneyListener index.
    /// </summary>
    public AnyMoneyListenerComponent anyMoneyListener { get { return ((AnyMoneyListenerComponent)GetComponent(EconomicComponentsLookup.AnyMoneyListener)); } }
    public bool hasAnyMoneyListener { get { return HasComponent(EconomicComponentsLookup.AnyMoneyListener); } }

    /// <summary>
    /// Sets the list field before AddComponent, so the component is complete at the moment it is
    /// attached.
    /// </summary>
    public void AddAnyMoneyListener(System.Collections.Generic.List<IAnyMoneyListener> newValue) {
        var index = EconomicComponentsLookup.AnyMoneyListener;
        var component = (AnyMoneyListenerComponent)CreateComponent(index, typeof(AnyMoneyListenerComponent));
        component.anyMoneyList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the component, or adds it when missing.
    /// </summary>
    public void ReplaceAnyMoneyListener(System.Collections.Generic.List<IAnyMoneyListener> newValue) {
        var index = EconomicComponentsLookup.AnyMoneyListener;
        var component = (AnyMoneyListenerComponent)CreateComponent(index, typeof(AnyMoneyListenerComponent));
        component.anyMoneyList = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the money listener slot entirely.
    /// </summary>
    public void RemoveAnyMoneyListener() {
        RemoveComponent(EconomicComponentsLookup.AnyMoneyListener);
    }

    /// <summary>
    /// Example: with [m1] stored, adding m2 gives [m1, m2] in the same list object, then Replace
    /// announces it. Order of addition is kept, because List.Add appends at the end.
    /// </summary>
    public void AddAnyMoneyListener(IAnyMoneyListener value) {
        var listeners = hasAnyMoneyListener
            ? anyMoneyListener.anyMoneyList
            : new System.Collections.Generic.List<IAnyMoneyListener>();
        listeners.Add(value);
        ReplaceAnyMoneyListener(listeners);
    }

    /// <summary>
    /// When the listener is not in the list, Remove returns false and is ignored. Count is
    /// unchanged, so unless the list was already empty the component is simply replaced.
    /// </summary>
    public void RemoveAnyMoneyListener(IAnyMoneyListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyMoneyListener.anyMoneyList;
        listeners.Remove(value);
        // A list that was already empty before this call also reaches this branch under the
        // default flag, so removing an absent listener from an empty component detaches it.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyMoneyListener();
        } else {
            ReplaceAnyMoneyListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the money-stats listener component. It throws when absent.
    /// </summary>
    public AnyMoneyStatsListenerComponent anyMoneyStatsListener { get { return ((AnyMoneyStatsListenerComponent)GetComponent(EconomicComponentsLookup.AnyMoneyStatsListener)); } }
    public bool hasAnyMoneyStatsListener { get { return HasComponent(EconomicComponentsLookup.AnyMoneyStatsListener); } }

    /// <summary>
    /// Add fails if the component exists, so it suits only the first attachment.
    /// </summary>
    public void AddAnyMoneyStatsListener(System.Collections.Generic.List<IAnyMoneyStatsListener> newValue) {
        var index = EconomicComponentsLookup.AnyMoneyStatsListener;
        var component = (AnyMoneyStatsListenerComponent)CreateComponent(index, typeof(AnyMoneyStatsListenerComponent));
        component.anyMoneyStatsList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace is the overload the single-listener helpers use for every write, whether or not the
    /// component existed.
    /// </summary>
    public void ReplaceAnyMoneyStatsListener(System.Collections.Generic.List<IAnyMoneyStatsListener> newValue) {
        var index = EconomicComponentsLookup.AnyMoneyStatsListener;
        var component = (AnyMoneyStatsListenerComponent)CreateComponent(index, typeof(AnyMoneyStatsListenerComponent));
        component.anyMoneyStatsList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyMoneyStatsListener() {
        RemoveComponent(EconomicComponentsLookup.AnyMoneyStatsListener);
    }

    /// <summary>
    /// Example: three successive adds of r, s and r give [r, s, r]. The duplicate r is kept because
    /// nothing checks membership.
    /// </summary>
    public void AddAnyMoneyStatsListener(IAnyMoneyStatsListener value) {
        var listeners = hasAnyMoneyStatsListener
            ? anyMoneyStatsListener.anyMoneyStatsList
            : new System.Collections.Generic.List<IAnyMoneyStatsListener>();
        listeners.Add(value);
        ReplaceAnyMoneyStatsListener(listeners);
    }

    /// <summary>
    /// Example continuing [r, s, r]: removing r gives [s, r], and removing r again gives [s].
    /// Removing s then empties the list and, with the default flag, removes the component.
    /// </summary>
    public void RemoveAnyMoneyStatsListener(IAnyMoneyStatsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyMoneyStatsListener.anyMoneyStatsList;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyMoneyStatsListener();
        } else {
            ReplaceAnyMoneyStatsListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the offices-production-multiplier listener component.
    /// </summary>
    public AnyOfficesProductionMultiplierListenerComponent anyOfficesProductionMultiplierListener { get { return ((AnyOfficesProductionMultiplierListenerComponent)GetComponent(EconomicComponentsLookup.AnyOfficesProductionMultiplierListener)); } }
    public bool hasAnyOfficesProductionMultiplierListener { get { return HasComponent(EconomicComponentsLookup.AnyOfficesProductionMultiplierListener); } }

    /// <summary>
    /// Attaches the caller's list by reference at the AnyOfficesProductionMultiplierListener index.
    /// </summary>
    public void AddAnyOfficesProductionMultiplierListener(System.Collections.Generic.List<IAnyOfficesProductionMultiplierListener> newValue) {
        var index = EconomicComponentsLookup.AnyOfficesProductionMultiplierListener;
        var component = (AnyOfficesProductionMultiplierListenerComponent)CreateComponent(index, typeof(AnyOfficesProductionMultiplierListenerComponent));
        component.anyOfficesProductionMultiplierList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new component instance is created on each call, holding whichever list is passed.
    /// </summary>
    public void ReplaceAnyOfficesProductionMultiplierListener(System.Collections.Generic.List<IAnyOfficesProductionMultiplierListener> newValue) {
        var index = EconomicComponentsLookup.AnyOfficesProductionMultiplierListener;
        var component = (AnyOfficesProductionMultiplierListenerComponent)CreateComponent(index, typeof(AnyOfficesProductionMultiplierListenerComponent));
        component.anyOfficesProductionMultiplierList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyOfficesProductionMultiplierListener() {
        RemoveComponent(EconomicComponentsLookup.AnyOfficesProductionMultiplierListener);
    }

    /// <summary>
    /// Shares the single stored list across all calls, so a listener added here is visible to any
    /// code that already holds that list.
    /// </summary>
    public void AddAnyOfficesProductionMultiplierListener(IAnyOfficesProductionMultiplierListener value) {
        var listeners = hasAnyOfficesProductionMultiplierListener
            ? anyOfficesProductionMultiplierListener.anyOfficesProductionMultiplierList
            : new System.Collections.Generic.List<IAnyOfficesProductionMultiplierListener>();
        listeners.Add(value);
        ReplaceAnyOfficesProductionMultiplierListener(listeners);
    }

    /// <summary>
    /// Reads the list without a presence check, so the component must already exist.
    /// </summary>
    public void RemoveAnyOfficesProductionMultiplierListener(IAnyOfficesProductionMultiplierListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyOfficesProductionMultiplierListener.anyOfficesProductionMultiplierList;
        listeners.Remove(value);
        // Detaching here raises a removal instead of a replacement, so observers of replacements
        // do not see the final, empty state.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyOfficesProductionMultiplierListener();
        } else {
            ReplaceAnyOfficesProductionMultiplierListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the offices-stats listener component.
    /// </summary>
    public AnyOfficesStatsListenerComponent anyOfficesStatsListener { get { return ((AnyOfficesStatsListenerComponent)GetComponent(EconomicComponentsLookup.AnyOfficesStatsListener)); } }
    public bool hasAnyOfficesStatsListener { get { return HasComponent(EconomicComponentsLookup.AnyOfficesStatsListener); } }

    /// <summary>
    /// Add, not Replace: it throws when the component already exists.
    /// </summary>
    public void AddAnyOfficesStatsListener(System.Collections.Generic.List<IAnyOfficesStatsListener> newValue) {
        var index = EconomicComponentsLookup.AnyOfficesStatsListener;
        var component = (AnyOfficesStatsListenerComponent)CreateComponent(index, typeof(AnyOfficesStatsListenerComponent));
        component.anyOfficesStatsList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the component at the AnyOfficesStatsListener index.
    /// </summary>
    public void ReplaceAnyOfficesStatsListener(System.Collections.Generic.List<IAnyOfficesStatsListener> newValue) {
        var index = EconomicComponentsLookup.AnyOfficesStatsListener;
        var component = (AnyOfficesStatsListenerComponent)CreateComponent(index, typeof(AnyOfficesStatsListenerComponent));
        component.anyOfficesStatsList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyOfficesStatsListener() {
        RemoveComponent(EconomicComponentsLookup.AnyOfficesStatsListener);
    }

    /// <summary>
    /// With hasAnyOfficesStatsListener false, the conditional creates a new list. Otherwise it
    /// takes the stored one, so edits accumulate across calls.
    /// </summary>
    public void AddAnyOfficesStatsListener(IAnyOfficesStatsListener value) {
        var listeners = hasAnyOfficesStatsListener
            ? anyOfficesStatsListener.anyOfficesStatsList
            : new System.Collections.Generic.List<IAnyOfficesStatsListener>();
        listeners.Add(value);
        ReplaceAnyOfficesStatsListener(listeners);
    }

    /// <summary>
    /// Example with the flag false: [o] minus o gives Count 0, so the else branch runs and the
    /// empty list stays attached. hasAnyOfficesStatsListener remains true.
    /// </summary>
    public void RemoveAnyOfficesStatsListener(IAnyOfficesStatsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyOfficesStatsListener.anyOfficesStatsList;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyOfficesStatsListener();
        } else {
            ReplaceAnyOfficesStatsListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the player-inventory listener component.
    /// </summary>
    public AnyPlayerInventoryListenerComponent anyPlayerInventoryListener { get { return ((AnyPlayerInventoryListenerComponent)GetComponent(EconomicComponentsLookup.AnyPlayerInventoryListener)); } }
    public bool hasAnyPlayerInventoryListener { get { return HasComponent(EconomicComponentsLookup.AnyPlayerInventoryListener); } }

    /// <summary>
    /// Stores the list reference as given. An empty list is accepted.
    /// </summary>
    public void AddAnyPlayerInventoryListener(System.Collections.Generic.List<IAnyPlayerInventoryListener> newValue) {
        var index = EconomicComponentsLookup.AnyPlayerInventoryListener;
        var component = (AnyPlayerInventoryListenerComponent)CreateComponent(index, typeof(AnyPlayerInventoryListenerComponent));
        component.anyPlayerInventoryList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this when the component may already be present.
    /// </summary>
    public void ReplaceAnyPlayerInventoryListener(System.Collections.Generic.List<IAnyPlayerInventoryListener> newValue) {
        var index = EconomicComponentsLookup.AnyPlayerInventoryListener;
        var component = (AnyPlayerInventoryListenerComponent)CreateComponent(index, typeof(AnyPlayerInventoryListenerComponent));
        component.anyPlayerInventoryList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyPlayerInventoryListener() {
        RemoveComponent(EconomicComponentsLookup.AnyPlayerInventoryListener);
    }

    /// <summary>
    /// Example: on an entity with no component, adding i gives [i]. The Replace call adds the
    /// component because none existed.
    /// </summary>
    public void AddAnyPlayerInventoryListener(IAnyPlayerInventoryListener value) {
        var listeners = hasAnyPlayerInventoryListener
            ? anyPlayerInventoryListener.anyPlayerInventoryList
            : new System.Collections.Generic.List<IAnyPlayerInventoryListener>();
        listeners.Add(value);
        ReplaceAnyPlayerInventoryListener(listeners);
    }

    /// <summary>
    /// A listener that was never added leaves the list unchanged, but the component is still
    /// replaced, so a replaced event fires even though nothing changed.
    /// </summary>
    public void RemoveAnyPlayerInventoryListener(IAnyPlayerInventoryListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyPlayerInventoryListener.anyPlayerInventoryList;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyPlayerInventoryListener();
        } else {
            ReplaceAnyPlayerInventoryListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the premium-account listener component.
    /// </summary>
    public AnyPremiumAccountListenerComponent anyPremiumAccountListener { get { return ((AnyPremiumAccountListenerComponent)GetComponent(EconomicComponentsLookup.AnyPremiumAccountListener)); } }
    public bool hasAnyPremiumAccountListener { get { return HasComponent(EconomicComponentsLookup.AnyPremiumAccountListener); } }

    /// <summary>
    /// Throws through Entitas on a second Add for the same entity.
    /// </summary>
    public void AddAnyPremiumAccountListener(System.Collections.Generic.List<IAnyPremiumAccountListener> newValue) {
        var index = EconomicComponentsLookup.AnyPremiumAccountListener;
        var component = (AnyPremiumAccountListenerComponent)CreateComponent(index, typeof(AnyPremiumAccountListenerComponent));
        component.anyPremiumAccountList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component when it is absent and replaces it when present.
    /// </summary>
    public void ReplaceAnyPremiumAccountListener(System.Collections.Generic.List<IAnyPremiumAccountListener> newValue) {
        var index = EconomicComponentsLookup.AnyPremiumAccountListener;
        var component = (AnyPremiumAccountListenerComponent)CreateComponent(index, typeof(AnyPremiumAccountListenerComponent));
        component.anyPremiumAccountList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyPremiumAccountListener() {
        RemoveComponent(EconomicComponentsLookup.AnyPremiumAccountListener);
    }

    /// <summary>
    /// Appends to the existing list or a new one, then writes it back so the change is announced.
    /// </summary>
    public void AddAnyPremiumAccountListener(IAnyPremiumAccountListener value) {
        var listeners = hasAnyPremiumAccountListener
            ? anyPremiumAccountListener.anyPremiumAccountList
            : new System.Collections.Generic.List<IAnyPremiumAccountListener>();
        listeners.Add(value);
        ReplaceAnyPremiumAccountListener(listeners);
    }

    /// <summary>
    /// Example: [k] minus k gives Count 0. With the default flag, RemoveAnyPremiumAccountListener
    /// runs and the list is dropped along with the component.
    /// </summary>
    public void RemoveAnyPremiumAccountListener(IAnyPremiumAccountListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyPremiumAccountListener.anyPremiumAccountList;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyPremiumAccountListener();
        } else {
            ReplaceAnyPremiumAccountListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the science listener component.
    /// </summary>
    public AnyScienceListenerComponent anyScienceListener { get { return ((AnyScienceListenerComponent)GetComponent(EconomicComponentsLookup.AnyScienceListener)); } }
    public bool hasAnyScienceListener { get { return HasComponent(EconomicComponentsLookup.AnyScienceListener); } }

    /// <summary>
    /// The component takes the list by reference, so the caller must not assume later edits to it
    /// go unnoticed by readers of anyScienceListener.
    /// </summary>
    public void AddAnyScienceListener(System.Collections.Generic.List<IAnyScienceListener> newValue) {
        var index = EconomicComponentsLookup.AnyScienceListener;
        var component = (AnyScienceListenerComponent)CreateComponent(index, typeof(AnyScienceListenerComponent));
        component.anyScienceList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace with a list that is already stored still produces a new component object and a
    /// replaced event.
    /// </summary>
    public void ReplaceAnyScienceListener(System.Collections.Generic.List<IAnyScienceListener> newValue) {
        var index = EconomicComponentsLookup.AnyScienceListener;
        var component = (AnyScienceListenerComponent)CreateComponent(index, typeof(AnyScienceListenerComponent));
        component.anyScienceList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyScienceListener() {
        RemoveComponent(EconomicComponentsLookup.AnyScienceListener);
    }

    /// <summary>
    /// Example: adding t1 then t2 leaves the component holding [t1, t2], with two replace calls
    /// along the way.
    /// </summary>
    public void AddAnyScienceListener(IAnyScienceListener value) {
        var listeners = hasAnyScienceListener
            ? anyScienceListener.anyScienceList
            : new System.Collections.Generic.List<IAnyScienceListener>();
        listeners.Add(value);
        ReplaceAnyScienceListener(listeners);
    }

    /// <summary>
    /// Requires hasAnyScienceListener to be true beforehand, otherwise the getter throws on the
    /// first line.
    /// </summary>
    public void RemoveAnyScienceListener(IAnyScienceListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyScienceListener.anyScienceList;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyScienceListener();
        } else {
            ReplaceAnyScienceListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the science-stats listener component.
    /// </summary>
    public AnyScienceStatsListenerComponent anyScienceStatsListener { get { return ((AnyScienceStatsListenerComponent)GetComponent(EconomicComponentsLookup.AnyScienceStatsListener)); } }
    public bool hasAnyScienceStatsListener { get { return HasComponent(EconomicComponentsLookup.AnyScienceStatsListener); } }

    /// <summary>
    /// First-time attachment only: Entitas throws if the slot is taken.
    /// </summary>
    public void AddAnyScienceStatsListener(System.Collections.Generic.List<IAnyScienceStatsListener> newValue) {
        var index = EconomicComponentsLookup.AnyScienceStatsListener;
        var component = (AnyScienceStatsListenerComponent)CreateComponent(index, typeof(AnyScienceStatsListenerComponent));
        component.anyScienceStatsList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the science-stats listener component.
    /// </summary>
    public void ReplaceAnyScienceStatsListener(System.Collections.Generic.List<IAnyScienceStatsListener> newValue) {
        var index = EconomicComponentsLookup.AnyScienceStatsListener;
        var component = (AnyScienceStatsListenerComponent)CreateComponent(index, typeof(AnyScienceStatsListenerComponent));
        component.anyScienceStatsList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyScienceStatsListener() {
        RemoveComponent(EconomicComponentsLookup.AnyScienceStatsListener);
    }

    /// <summary>
    /// The listener is appended at the end, so listeners later read from this list come out in the
    /// order they were added.
    /// </summary>
    public void AddAnyScienceStatsListener(IAnyScienceStatsListener value) {
        var listeners = hasAnyScienceStatsListener
            ? anyScienceStatsListener.anyScienceStatsList
            : new System.Collections.Generic.List<IAnyScienceStatsListener>();
        listeners.Add(value);
        ReplaceAnyScienceStatsListener(listeners);
    }

    /// <summary>
    /// Example: [u, v] minus v gives [u]. Count is 1, so the component is replaced and u stays
    /// registered.
    /// </summary>
    public void RemoveAnyScienceStatsListener(IAnyScienceStatsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyScienceStatsListener.anyScienceStatsList;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyScienceStatsListener();
        } else {
            ReplaceAnyScienceStatsListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the start-game listener component.
    /// </summary>
    public AnyStartGameListenerComponent anyStartGameListener { get { return ((AnyStartGameListenerComponent)GetComponent(EconomicComponentsLookup.AnyStartGameListener)); } }
    public bool hasAnyStartGameListener { get { return HasComponent(EconomicComponentsLookup.AnyStartGameListener); } }

    /// <summary>
    /// Attaches the caller's list by reference at the AnyStartGameListener index.
    /// </summary>
    public void AddAnyStartGameListener(System.Collections.Generic.List<IAnyStartGameListener> newValue) {
        var index = EconomicComponentsLookup.AnyStartGameListener;
        var component = (AnyStartGameListenerComponent)CreateComponent(index, typeof(AnyStartGameListenerComponent));
        component.anyStartGameList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component if missing, otherwise replaces it with a new instance holding newValue.
    /// </summary>
    public void ReplaceAnyStartGameListener(System.Collections.Generic.List<IAnyStartGameListener> newValue) {
        var index = EconomicComponentsLookup.AnyStartGameListener;
        var component = (AnyStartGameListenerComponent)CreateComponent(index, typeof(AnyStartGameListenerComponent));
        component.anyStartGameList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyStartGameListener() {
        RemoveComponent(EconomicComponentsLookup.AnyStartGameListener);
    }

    /// <summary>
    /// Creates the list on first use, so the caller never supplies the list for this overload.
    /// </summary>
    public void AddAnyStartGameListener(IAnyStartGameListener value) {
        var listeners = hasAnyStartGameListener
            ? anyStartGameListener.anyStartGameList
            : new System.Collections.Generic.List<IAnyStartGameListener>();
        listeners.Add(value);
        ReplaceAnyStartGameListener(listeners);
    }

    /// <summary>
    /// Example: removing the only listener with removeComponentWhenEmpty true detaches the
    /// component. A later AddAnyStartGameListener then starts a new list instead of reusing the old
    /// one.
    /// </summary>
    public void RemoveAnyStartGameListener(IAnyStartGameListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyStartGameListener.anyStartGameList;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyStartGameListener();
        } else {
            ReplaceAnyStartGameListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the buildings-boost component, which holds a float multiplier and a bool ads
    /// flag. It throws when absent.
    /// </summary>
    public BuildingsBoostComponent buildingsBoost { get { return ((BuildingsBoostComponent)GetComponent(EconomicComponentsLookup.BuildingsBoost)); } }
    public bool hasBuildingsBoost { get { return HasComponent(EconomicComponentsLookup.BuildingsBoost); } }

    /// <summary>
    /// Sets both fields before attaching, so observers of the add see a fully initialised
    /// multiplier and ads flag. Add throws if a BuildingsBoost is already present.
    /// </summary>
    public void AddBuildingsBoost(float newMultiplier, bool newAds) {
        var index = EconomicComponentsLookup.BuildingsBoost;
        var component = (BuildingsBoostComponent)CreateComponent(index, typeof(BuildingsBoostComponent));
        component.multiplier = newMultiplier;
        component.ads = newAds;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields are always written together, so there is no way to change only one. To change
    /// the multiplier and keep the flag, pass buildingsBoost.ads as the second argument.
    /// </summary>
    public void ReplaceBuildingsBoost(float newMultiplier, bool newAds) {
        var index = EconomicComponentsLookup.BuildingsBoost;
        var component = (BuildingsBoostComponent)CreateComponent(index, typeof(BuildingsBoostComponent));
        component.multiplier = newMultiplier;
        component.ads = newAds;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the boost component. Reading buildingsBoost afterwards throws until it is added
    /// again.
    /// </summary>
    public void RemoveBuildingsBoost() {
        RemoveComponent(EconomicComponentsLookup.BuildingsBoost);
    }

    /// <summary>
    /// Getter for the single SkinType value held in CurrentSkinComponent.
    /// </summary>
    public CurrentSkinComponent currentSkin { get { return ((CurrentSkinComponent)GetComponent(EconomicComponentsLookup.CurrentSkin)); } }
    public bool hasCurrentSkin { get { return HasComponent(EconomicComponentsLookup.CurrentSkin); } }

    /// <summary>
    /// Throws if a current skin is already attached. ReplaceCurrentSkin covers both cases.
    /// </summary>
    public void AddCurrentSkin(SkinType newValue) {
        var index = EconomicComponentsLookup.CurrentSkin;
        var component = (CurrentSkinComponent)CreateComponent(index, typeof(CurrentSkinComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Because Replace adds a missing component, this can serve as a plain set for the skin whether
    /// or not one was set before.
    /// </summary>
    public void ReplaceCurrentSkin(SkinType newValue) {
        var index = EconomicComponentsLookup.CurrentSkin;
        var component = (CurrentSkinComponent)CreateComponent(index, typeof(CurrentSkinComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the skin component, so hasCurrentSkin turns false.
    /// </summary>
    public void RemoveCurrentSkin() {
        RemoveComponent(EconomicComponentsLookup.CurrentSkin);
    }

    /// <summary>
    /// Getter for the timer listener list component at the EconomicAnyTimerListener index.
    /// </summary>
    public EconomicAnyTimerListenerComponent economicAnyTimerListener { get { return ((EconomicAnyTimerListenerComponent)GetComponent(EconomicComponentsLookup.EconomicAnyTimerListener)); } }
    public bool hasEconomicAnyTimerListener { get { return HasComponent(EconomicComponentsLookup.EconomicAnyTimerListener); } }

    /// <summary>
    /// Stores the list reference as given.
    /// </summary>
    public void AddEconomicAnyTimerListener(System.Collections.Generic.List<IEconomicAnyTimerListener> newValue) {
        var index = EconomicComponentsLookup.EconomicAnyTimerListener;
        var component = (EconomicAnyTimerListenerComponent)CreateComponent(index, typeof(EconomicAnyTimerListenerComponent));
        component.economicAnyTimerList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the timer listener component.
    /// </summary>
    public void ReplaceEconomicAnyTimerListener(System.Collections.Generic.List<IEconomicAnyTimerListener> newValue) {
        var index = EconomicComponentsLookup.EconomicAnyTimerListener;
        var component = (EconomicAnyTimerListenerComponent)CreateComponent(index, typeof(EconomicAnyTimerListenerComponent));
        component.economicAnyTimerList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEconomicAnyTimerListener() {
        RemoveComponent(EconomicComponentsLookup.EconomicAnyTimerListener);
    }

    /// <summary>
    /// Extends the stored list or starts a new one, then announces the change through Replace.
    /// </summary>
    public void AddEconomicAnyTimerListener(IEconomicAnyTimerListener value) {
        var listeners = hasEconomicAnyTimerListener
            ? economicAnyTimerListener.economicAnyTimerList
            : new System.Collections.Generic.List<IEconomicAnyTimerListener>();
        listeners.Add(value);
        ReplaceEconomicAnyTimerListener(listeners);
    }

    /// <summary>
    /// Example: [w1, w2] minus w1 gives [w1 removed, w2 left], Count 1, so the component is
    /// replaced and keeps w2.
    /// </summary>
    public void RemoveEconomicAnyTimerListener(IEconomicAnyTimerListener value, bool removeComponentWhenEmpty = true) {
        var listeners = economicAnyTimerListener.economicAnyTimerList;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveEconomicAnyTimerListener();
        } else {
            ReplaceEconomicAnyTimerListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the timer-stopped listener list component at the EconomicAnyTimerStoppedListener
    /// index.
    /// </summary>
    public EconomicAnyTimerStoppedListenerComponent economicAnyTimerStoppedListener { get { return ((EconomicAnyTimerStoppedListenerComponent)GetComponent(EconomicComponentsLookup.EconomicAnyTimerStoppedListener)); } }
    public bool hasEconomicAnyTimerStoppedListener { get { return HasComponent(EconomicComponentsLookup.EconomicAnyTimerStoppedListener); } }

    /// <summary>
    /// Throws through Entitas when this component already exists.
    /// </summary>
    public void AddEconomicAnyTimerStoppedListener(System.Collections.Generic.List<IEconomicAnyTimerStoppedListener> newValue) {
        var index = EconomicComponentsLookup.EconomicAnyTimerStoppedListener;
        var component = (EconomicAnyTimerStoppedListenerComponent)CreateComponent(index, typeof(EconomicAnyTimerStoppedListenerComponent));
        component.economicAnyTimerStoppedList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces, or adds when missing.
    /// </summary>
    public void ReplaceEconomicAnyTimerStoppedListener(System.Collections.Generic.List<IEconomicAnyTimerStoppedListener> newValue) {
        var index = EconomicComponentsLookup.EconomicAnyTimerStoppedListener;
        var component = (EconomicAnyTimerStoppedListenerComponent)CreateComponent(index, typeof(EconomicAnyTimerStoppedListenerComponent));
        component.economicAnyTimerStoppedList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEconomicAnyTimerStoppedListener() {
        RemoveComponent(EconomicComponentsLookup.EconomicAnyTimerStoppedListener);
    }

    /// <summary>
    /// Duplicates are allowed here as in the other helpers, so one listener can be registered more
    /// than once.
    /// </summary>
    public void AddEconomicAnyTimerStoppedListener(IEconomicAnyTimerStoppedListener value) {
        var listeners = hasEconomicAnyTimerStoppedListener
            ? economicAnyTimerStoppedListener.economicAnyTimerStoppedList
            : new System.Collections.Generic.List<IEconomicAnyTimerStoppedListener>();
        listeners.Add(value);
        ReplaceEconomicAnyTimerStoppedListener(listeners);
    }

    /// <summary>
    /// With removeComponentWhenEmpty false, an emptied list stays attached and
    /// hasEconomicAnyTimerStoppedListener stays true.
    /// </summary>
    public void RemoveEconomicAnyTimerStoppedListener(IEconomicAnyTimerStoppedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = economicAnyTimerStoppedListener.economicAnyTimerStoppedList;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveEconomicAnyTimerStoppedListener();
        } else {
            ReplaceEconomicAnyTimerStoppedListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the EconomicTimerStoppedListener component. Its name lacks the Any prefix, but it
    /// is built by the same pattern as the lists above.
    /// </summary>
    public EconomicTimerStoppedListenerComponent economicTimerStoppedListener { get { return ((EconomicTimerStoppedListenerComponent)GetComponent(EconomicComponentsLookup.EconomicTimerStoppedListener)); } }
    public bool hasEconomicTimerStoppedListener { get { return HasComponent(EconomicComponentsLookup.EconomicTimerStoppedListener); } }

    /// <summary>
    /// Stores the list reference at the EconomicTimerStoppedListener index.
    /// </summary>
    public void AddEconomicTimerStoppedListener(System.Collections.Generic.List<IEconomicTimerStoppedListener> newValue) {
        var index = EconomicComponentsLookup.EconomicTimerStoppedListener;
        var component = (EconomicTimerStoppedListenerComponent)CreateComponent(index, typeof(EconomicTimerStoppedListenerComponent));
        component.economicTimerStoppedList = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the component holding the list.
    /// </summary>
    public void ReplaceEconomicTimerStoppedListener(System.Collections.Generic.List<IEconomicTimerStoppedListener> newValue) {
        var index = EconomicComponentsLookup.EconomicTimerStoppedListener;
        var component = (EconomicTimerStoppedListenerComponent)CreateComponent(index, typeof(EconomicTimerStoppedListenerComponent));
        component.economicTimerStoppedList = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEconomicTimerStoppedListener() {
        RemoveComponent(EconomicComponentsLookup.EconomicTimerStoppedListener);
    }

    /// <summary>
    /// Example: adding z to an entity without the component creates [z], and Replace attaches it.
    /// </summary>
    public void AddEconomicTimerStoppedListener(IEconomicTimerStoppedListener value) {
        var listeners = hasEconomicTimerStoppedListener
            ? economicTimerStoppedListener.economicTimerStoppedList
            : new System.Collections.Generic.List<IEconomicTimerStoppedListener>();
        listeners.Add(value);
        ReplaceEconomicTimerStoppedListener(listeners);
    }

    /// <summary>
    /// Example: [z] minus z gives Count 0, so under the default flag the component is removed.
    /// </summary>
    public void RemoveEconomicTimerStoppedListener(IEconomicTimerStoppedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = economicTimerStoppedListener.economicTimerStoppedList;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveEconomicTimerStoppedListener();
        } else {
            ReplaceEconomicTimerStoppedListener(listeners);
        }
    }

    /// <summary>
    /// Getter for the energy component, which pairs an EngNotation value with a bool overflow flag.
    /// </summary>
    public EnergyComponent energy { get { return ((EnergyComponent)GetComponent(EconomicComponentsLookup.Energy)); } }
    public bool hasEnergy { get { return HasComponent(EconomicComponentsLookup.Energy); } }

    /// <summary>
    /// Both values are set on every write. Nothing here derives overflow from value, so the caller
    /// decides the flag.
    /// </summary>
    public void AddEnergy(EngNotation newValue, bool newOverflow) {
        var index = EconomicComponentsLookup.Energy;
        var component = (EnergyComponent)CreateComponent(index, typeof(EnergyComponent));
        component.value = newValue;
        component.overflow = newOverflow;
        AddComponent(index, component);
    }

    /// <summary>
    /// To record a new value while keeping the flag, call ReplaceEnergy(newValue, energy.overflow).
    /// Replace also works when no energy component exists yet.
    /// </summary>
    public void ReplaceEnergy(EngNotation newValue, bool newOverflow) {
        var index = EconomicComponentsLookup.Energy;
        var component = (EnergyComponent)CreateComponent(index, typeof(EnergyComponent));
        component.value = newValue;
        component.overflow = newOverflow;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the energy component together with its overflow flag.
    /// </summary>
    public void RemoveEnergy() {
        RemoveComponent(EconomicComponentsLookup.Energy);
    }

    /// <summary>
    /// Getter for the energy stats: maxProduction, production and maxStore.
    /// </summary>
    public EnergyStatsComponent energyStats { get { return ((EnergyStatsComponent)GetComponent(EconomicComponentsLookup.EnergyStats)); } }
    public bool hasEnergyStats { get { return HasComponent(EconomicComponentsLookup.EnergyStats); } }

    /// <summary>
    /// The argument order is maxProduction, production, maxStore. All three share one type, so
    /// swapped arguments compile without any warning.
    /// </summary>
    public void AddEnergyStats(EngNotation newMaxProduction, EngNotation newProduction, EngNotation newMaxStore) {
        var index = EconomicComponentsLookup.EnergyStats;
        var component = (EnergyStatsComponent)CreateComponent(index, typeof(EnergyStatsComponent));
        component.maxProduction = newMaxProduction;
        component.production = newProduction;
        component.maxStore = newMaxStore;
        AddComponent(index, component);
    }

    /// <summary>
    /// All three fields are rewritten on every call, so pass the current values for any that should
    /// stay the same.
    /// </summary>
    public void ReplaceEnergyStats(EngNotation newMaxProduction, EngNotation newProduction, EngNotation newMaxStore) {
        var index = EconomicComponentsLookup.EnergyStats;
        var component = (EnergyStatsComponent)CreateComponent(index, typeof(EnergyStatsComponent));
        component.maxProduction = newMaxProduction;
        component.production = newProduction;
        component.maxStore = newMaxStore;
        ReplaceComponent(index, component);
    }

    public void RemoveEnergyStats() {
        RemoveComponent(EconomicComponentsLookup.EnergyStats);
    }

    /// <summary>
    /// Getter for the fast-calculate component, which holds a TimeSpan outTime and two EngNotation
    /// incomes.
    /// </summary>
    public FastCalculateComponent fastCalculate { get { return ((FastCalculateComponent)GetComponent(EconomicComponentsLookup.FastCalculate)); } }
    public bool hasFastCalculate { get { return HasComponent(EconomicComponentsLookup.FastCalculate); } }

    /// <summary>
    /// TimeSpan is a value type, so outTime is stored as its own copy of the argument.
    /// </summary>
    public void AddFastCalculate(System.TimeSpan newOutTime, EngNotation newMoneyIncome, EngNotation newScienceIncome) {
        var index = EconomicComponentsLookup.FastCalculate;
        var component = (FastCalculateComponent)CreateComponent(index, typeof(FastCalculateComponent));
        component.outTime = newOutTime;
        component.moneyIncome = newMoneyIncome;
        component.scienceIncome = newScienceIncome;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces all three fields at once, adding the component if it is missing.
    /// </summary>
    public void ReplaceFastCalculate(System.TimeSpan newOutTime, EngNotation newMoneyIncome, EngNotation newScienceIncome) {
        var index = EconomicComponentsLookup.FastCalculate;
        var component = (FastCalculateComponent)CreateComponent(index, typeof(FastCalculateComponent));
        component.outTime = newOutTime;
        component.moneyIncome = newMoneyIncome;
        component.scienceIncome = newScienceIncome;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the fast-calculate component. hasFastCalculate is false afterwards.
    /// </summary>
    public void RemoveFastCalculate() {
        RemoveComponent(EconomicComponentsLookup.FastCalculate);
    }

    /// <summary>
    /// Getter for money, which holds value and maxValue.
    /// </summary>
    public MoneyComponent money { get { return ((MoneyComponent)GetComponent(EconomicComponentsLookup.Money)); } }
    public bool hasMoney { get { return HasComponent(EconomicComponentsLookup.Money); } }

    /// <summary>
    /// Nothing here compares value against maxValue: whatever pair is passed is stored as is.
    /// </summary>
    public void AddMoney(EngNotation newValue, EngNotation newMaxValue) {
        var index = EconomicComponentsLookup.Money;
        var component = (MoneyComponent)CreateComponent(index, typeof(MoneyComponent));
        component.value = newValue;
        component.maxValue = newMaxValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields are written together. To change only value, pass money.maxValue as the second
    /// argument.
    /// </summary>
    public void ReplaceMoney(EngNotation newValue, EngNotation newMaxValue) {
        var index = EconomicComponentsLookup.Money;
        var component = (MoneyComponent)CreateComponent(index, typeof(MoneyComponent));
        component.value = newValue;
        component.maxValue = newMaxValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMoney() {
        RemoveComponent(EconomicComponentsLookup.Money);
    }

    /// <summary>
    /// Getter for money stats: maxOfficesProduction and production.
    /// </summary>
    public MoneyStatsComponent moneyStats { get { return ((MoneyStatsComponent)GetComponent(EconomicComponentsLookup.MoneyStats)); } }
    public bool hasMoneyStats { get { return HasComponent(EconomicComponentsLookup.MoneyStats); } }

    /// <summary>
    /// The two arguments have the same type, so their order (maxOfficesProduction first) is not
    /// checked by the compiler.
    /// </summary>
    public void AddMoneyStats(EngNotation newMaxOfficesProduction, EngNotation newProduction) {
        var index = EconomicComponentsLookup.MoneyStats;
        var component = (MoneyStatsComponent)CreateComponent(index, typeof(MoneyStatsComponent));
        component.maxOfficesProduction = newMaxOfficesProduction;
        component.production = newProduction;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the money stats as one unit.
    /// </summary>
    public void ReplaceMoneyStats(EngNotation newMaxOfficesProduction, EngNotation newProduction) {
        var index = EconomicComponentsLookup.MoneyStats;
        var component = (MoneyStatsComponent)CreateComponent(index, typeof(MoneyStatsComponent));
        component.maxOfficesProduction = newMaxOfficesProduction;
        component.production = newProduction;
        ReplaceComponent(index, component);
    }

    public void RemoveMoneyStats() {
        RemoveComponent(EconomicComponentsLookup.MoneyStats);
    }

    /// <summary>
    /// Getter for the offices production multiplier, a single float.
    /// </summary>
    public OfficesProductionMultiplierComponent officesProductionMultiplier { get { return ((OfficesProductionMultiplierComponent)GetComponent(EconomicComponentsLookup.OfficesProductionMultiplier)); } }
    public bool hasOfficesProductionMultiplier { get { return HasComponent(EconomicComponentsLookup.OfficesProductionMultiplier); } }

    /// <summary>
    /// Any float is accepted, including zero or negative values, since nothing here checks the
    /// range.
    /// </summary>
    public void AddOfficesProductionMultiplier(float newMultiplier) {
        var index = EconomicComponentsLookup.OfficesProductionMultiplier;
        var component = (OfficesProductionMultiplierComponent)CreateComponent(index, typeof(OfficesProductionMultiplierComponent));
        component.multiplier = newMultiplier;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the multiplier, adding the component when absent.
    /// </summary>
    public void ReplaceOfficesProductionMultiplier(float newMultiplier) {
        var index = EconomicComponentsLookup.OfficesProductionMultiplier;
        var component = (OfficesProductionMultiplierComponent)CreateComponent(index, typeof(OfficesProductionMultiplierComponent));
        component.multiplier = newMultiplier;
        ReplaceComponent(index, component);
    }

    public void RemoveOfficesProductionMultiplier() {
        RemoveComponent(EconomicComponentsLookup.OfficesProductionMultiplier);
    }

    /// <summary>
    /// Getter for the offices stats component, which holds one EngNotation rate.
    /// </summary>
    public OfficesStatsComponent officesStats { get { return ((OfficesStatsComponent)GetComponent(EconomicComponentsLookup.OfficesStats)); } }
    public bool hasOfficesStats { get { return HasComponent(EconomicComponentsLookup.OfficesStats); } }

    /// <summary>
    /// Throws through Entitas if offices stats already exist.
    /// </summary>
    public void AddOfficesStats(EngNotation newRate) {
        var index = EconomicComponentsLookup.OfficesStats;
        var component = (OfficesStatsComponent)CreateComponent(index, typeof(OfficesStatsComponent));
        component.rate = newRate;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the rate.
    /// </summary>
    public void ReplaceOfficesStats(EngNotation newRate) {
        var index = EconomicComponentsLookup.OfficesStats;
        var component = (OfficesStatsComponent)CreateComponent(index, typeof(OfficesStatsComponent));
        component.rate = newRate;
        ReplaceComponent(index, component);
    }

    public void RemoveOfficesStats() {
        RemoveComponent(EconomicComponentsLookup.OfficesStats);
    }

    /// <summary>
    /// Getter for the player inventory: an int forestTools count, a list of bought skins and an
    /// allObstaclesRemoved flag.
    /// </summary>
    public PlayerInventoryComponent playerInventory { get { return ((PlayerInventoryComponent)GetComponent(EconomicComponentsLookup.PlayerInventory)); } }
    public bool hasPlayerInventory { get { return HasComponent(EconomicComponentsLookup.PlayerInventory); } }

    /// <summary>
    /// forestTools is stored with no range check. boughtSkins is kept by reference, so adding a
    /// skin to that list later changes the component's contents without an event unless
    /// ReplacePlayerInventory is called again.
    /// </summary>
    public void AddPlayerInventory(int newForestTools, System.Collections.Generic.List<SkinType> newBoughtSkins, bool newAllObstaclesRemoved) {
        var index = EconomicComponentsLookup.PlayerInventory;
        var component = (PlayerInventoryComponent)CreateComponent(index, typeof(PlayerInventoryComponent));
        component.forestTools = newForestTools;
        component.boughtSkins = newBoughtSkins;
        component.allObstaclesRemoved = newAllObstaclesRemoved;
        AddComponent(index, component);
    }

    /// <summary>
    /// To record a newly bought skin, add it to playerInventory.boughtSkins, then call this with
    /// the current forestTools, the same list and the current allObstaclesRemoved so the change is
    /// announced.
    /// </summary>
    public void ReplacePlayerInventory(int newForestTools, System.Collections.Generic.List<SkinType> newBoughtSkins, bool newAllObstaclesRemoved) {
        var index = EconomicComponentsLookup.PlayerInventory;
        var component = (PlayerInventoryComponent)CreateComponent(index, typeof(PlayerInventoryComponent));
        component.forestTools = newForestTools;
        component.boughtSkins = newBoughtSkins;
        component.allObstaclesRemoved = newAllObstaclesRemoved;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the inventory component along with its reference to the skin list.
    /// </summary>
    public void RemovePlayerInventory() {
        RemoveComponent(EconomicComponentsLookup.PlayerInventory);
    }

    /// <summary>
    /// Getter for the premium account component, which holds an int level.
    /// </summary>
    public PremiumAccountComponent premiumAccount { get { return ((PremiumAccountComponent)GetComponent(EconomicComponentsLookup.PremiumAccount)); } }
    public bool hasPremiumAccount { get { return HasComponent(EconomicComponentsLookup.PremiumAccount); } }

    /// <summary>
    /// Any int level is stored as given, since nothing here checks it.
    /// </summary>
    public void AddPremiumAccount(int newLevel) {
        var index = EconomicComponentsLookup.PremiumAccount;
        var component = (PremiumAccountComponent)CreateComponent(index, typeof(PremiumAccountComponent));
        component.level = newLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the level, or adds the component when missing.
    /// </summary>
    public void ReplacePremiumAccount(int newLevel) {
        var index = EconomicComponentsLookup.PremiumAccount;
        var component = (PremiumAccountComponent)CreateComponent(index, typeof(PremiumAccountComponent));
        component.level = newLevel;
        ReplaceComponent(index, component);
    }

    public void RemovePremiumAccount() {
        RemoveComponent(EconomicComponentsLookup.PremiumAccount);
    }

    /// <summary>
    /// Getter for the science component, which holds one EngNotation value.
    /// </summary>
    public ScienceComponent science { get { return ((ScienceComponent)GetComponent(EconomicComponentsLookup.Science)); } }
    public bool hasScience { get { return HasComponent(EconomicComponentsLookup.Science); } }

    /// <summary>
    /// Throws through Entitas if science is already attached.
    /// </summary>
    public void AddScience(EngNotation newValue) {
        var index = EconomicComponentsLookup.Science;
        var component = (ScienceComponent)CreateComponent(index, typeof(ScienceComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the science value.
    /// </summary>
    public void ReplaceScience(EngNotation newValue) {
        var index = EconomicComponentsLookup.Science;
        var component = (ScienceComponent)CreateComponent(index, typeof(ScienceComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveScience() {
        RemoveComponent(EconomicComponentsLookup.Science);
    }

    /// <summary>
    /// Getter for the science stats component, which holds one EngNotation production.
    /// </summary>
    public ScienceStatsComponent scienceStats { get { return ((ScienceStatsComponent)GetComponent(EconomicComponentsLookup.ScienceStats)); } }
    public bool hasScienceStats { get { return HasComponent(EconomicComponentsLookup.ScienceStats); } }

    /// <summary>
    /// First-time attachment only.
    /// </summary>
    public void AddScienceStats(EngNotation newProduction) {
        var index = EconomicComponentsLookup.ScienceStats;
        var component = (ScienceStatsComponent)CreateComponent(index, typeof(ScienceStatsComponent));
        component.production = newProduction;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the science production.
    /// </summary>
    public void ReplaceScienceStats(EngNotation newProduction) {
        var index = EconomicComponentsLookup.ScienceStats;
        var component = (ScienceStatsComponent)CreateComponent(index, typeof(ScienceStatsComponent));
        component.production = newProduction;
        ReplaceComponent(index, component);
    }

    public void RemoveScienceStats() {
        RemoveComponent(EconomicComponentsLookup.ScienceStats);
    }

    /// <summary>
    /// Getter for the start-game component, which holds three EngNotation profits and a long time.
    /// </summary>
    public StartGameComponent startGame { get { return ((StartGameComponent)GetComponent(EconomicComponentsLookup.StartGame)); } }
    public bool hasStartGame { get { return HasComponent(EconomicComponentsLookup.StartGame); } }

    /// <summary>
    /// The arguments are money, research and energy profit in that order, then time as a long. The
    /// three profits share one type, so swapping them compiles unnoticed.
    /// </summary>
    public void AddStartGame(EngNotation newMoneyProfit, EngNotation newResearchProfit, EngNotation newEnergyProfit, long newTime) {
        var index = EconomicComponentsLookup.StartGame;
        var component = (StartGameComponent)CreateComponent(index, typeof(StartGameComponent));
        component.moneyProfit = newMoneyProfit;
        component.researchProfit = newResearchProfit;
        component.energyProfit = newEnergyProfit;
        component.time = newTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// All four fields are rewritten on each call, adding the component when it is missing.
    /// </summary>
    public void ReplaceStartGame(EngNotation newMoneyProfit, EngNotation newResearchProfit, EngNotation newEnergyProfit, long newTime) {
        var index = EconomicComponentsLookup.StartGame;
        var component = (StartGameComponent)CreateComponent(index, typeof(StartGameComponent));
        component.moneyProfit = newMoneyProfit;
        component.researchProfit = newResearchProfit;
        component.energyProfit = newEnergyProfit;
        component.time = newTime;
        ReplaceComponent(index, component);
    }

    public void RemoveStartGame() {
        RemoveComponent(EconomicComponentsLookup.StartGame);
    }

    /// <summary>
    /// Getter for the timer, which holds a TimerType and an int expiresAt. The class declares
    /// ITimerEntity, so whatever that interface requires must come from public members of this
    /// partial class.
    /// </summary>
    public TimerComponent timer { get { return ((TimerComponent)GetComponent(EconomicComponentsLookup.Timer)); } }
    public bool hasTimer { get { return HasComponent(EconomicComponentsLookup.Timer); } }

    /// <summary>
    /// expiresAt is stored as given with no range check. Add throws if the entity already has a
    /// timer.
    /// </summary>
    public void AddTimer(TimerType newType, int newExpiresAt) {
        var index = EconomicComponentsLookup.Timer;
        var component = (TimerComponent)CreateComponent(index, typeof(TimerComponent));
        component.type = newType;
        component.expiresAt = newExpiresAt;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields are replaced together, so changing the expiry keeps the type only if timer.type
    /// is passed back in.
    /// </summary>
    public void ReplaceTimer(TimerType newType, int newExpiresAt) {
        var index = EconomicComponentsLookup.Timer;
        var component = (TimerComponent)CreateComponent(index, typeof(TimerComponent));
        component.type = newType;
        component.expiresAt = newExpiresAt;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the timer. Reading timer afterwards throws until a new one is added.
    /// </summary>
    public void RemoveTimer() {
        RemoveComponent(EconomicComponentsLookup.Timer);
    }

    /// <summary>
    /// Getter for the timer-stopped component, which holds only a TimerType. The class also
    /// declares ITimerStoppedEntity, which these members sit beside.
    /// </summary>
    public TimerStoppedComponent timerStopped { get { return ((TimerStoppedComponent)GetComponent(EconomicComponentsLookup.TimerStopped)); } }
    public bool hasTimerStopped { get { return HasComponent(EconomicComponentsLookup.TimerStopped); } }

    /// <summary>
    /// Throws through Entitas if a timer-stopped component already exists. It is independent of the
    /// timer component, so both can be present at once.
    /// </summary>
    public void AddTimerStopped(TimerType newType) {
        var index = EconomicComponentsLookup.TimerStopped;
        var component = (TimerStoppedComponent)CreateComponent(index, typeof(TimerStoppedComponent));
        component.type = newType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the stopped timer's type.
    /// </summary>
    public void ReplaceTimerStopped(TimerType newType) {
        var index = EconomicComponentsLookup.TimerStopped;
        var component = (TimerStoppedComponent)CreateComponent(index, typeof(TimerStoppedComponent));
        component.type = newType;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the timer-stopped component. hasTimerStopped is false afterwards.
    /// </summary>
    public void RemoveTimerStopped() {
        RemoveComponent(EconomicComponentsLookup.TimerStopped);
    }
}
