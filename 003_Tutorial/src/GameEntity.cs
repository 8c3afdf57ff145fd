public sealed partial class GameEntity : Entitas.Entity, ITimerEntity, ITimerStoppedEntity {

    // Cell
    static readonly global::CellComponent cellComponent = new global::CellComponent();

    /// <summary>
    /// isCell is a presence-only flag: the getter is a plain HasComponent test on the Cell index,
    /// and the setter adds or removes a component that carries no data. True means the component is
    /// present and false means it is absent.
    /// </summary>
    public bool isCell {
        get { return HasComponent(GameComponentsLookup.Cell); }
        set {
            // Comparing with the current state first makes repeated writes no-ops. Without this
            // guard, writing true on an entity that already has Cell would reach AddComponent,
            // which Entitas rejects with an exception for an occupied index. Writing false on an
            // entity without it would reach RemoveComponent, which throws for an empty index. A
            // no-op write also raises no add or remove event.
            if (value != isCell) {
                var index = GameComponentsLookup.Cell;
                if (value) {
                    // The per-index pool holds instances handed back by earlier removals on this
                    // context, so an existing instance is reused before anything else.
                    var componentPool = GetComponentPool(index);
                    // When the pool is empty, the one static cellComponent is attached instead of
                    // a new object. Because the component has no fields, every flagged entity can
                    // share that single instance. A removal pushes whatever instance was attached
                    // into the pool, so a later pop may hand back that same shared object.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : cellComponent;

                    // AddComponent raises the entity's component-added event, and that is how
                    // groups matching on Cell learn the entity now qualifies.
                    AddComponent(index, component);
                } else {
                    // RemoveComponent detaches the instance, raises the removed event and pushes
                    // the instance onto the same pool that was read above, which closes the reuse
                    // loop.
                    RemoveComponent(index);
                }
            }
        }
    }

    // SuperShipActive
    static readonly global::SuperShipActiveComponent superShipActiveComponent = new global::SuperShipActiveComponent();

    /// <summary>
    /// This is the same flag scheme as isCell, on the SuperShipActive index. Trace: on an entity
    /// without it, writing true passes the guard (true differs from false), finds an empty pool and
    /// attaches the static superShipActiveComponent. Writing true again fails the guard and does
    /// nothing. Writing false passes the guard and removes the component.
    /// </summary>
    public bool isSuperShipActive {
        get { return HasComponent(GameComponentsLookup.SuperShipActive); }
        set {
            // Only a real change of state gets past this test, so subscribers to add and remove
            // events see one event per transition rather than one per write.
            if (value != isSuperShipActive) {
                var index = GameComponentsLookup.SuperShipActive;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pooled instances of this index come only from earlier removals. At first the
                    // pool is empty, and the static instance is used.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : superShipActiveComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // Active
    public global::ActiveComponent active { get { return (global::ActiveComponent)GetComponent(GameComponentsLookup.Active); } }
    /// <summary>
    /// The active getter above throws when the entity lacks the component, since Entitas raises an
    /// error from GetComponent for an empty index. Callers that are unsure should check hasActive
    /// first.
    /// </summary>
    public bool hasActive { get { return HasComponent(GameComponentsLookup.Active); } }

    /// <summary>
    /// AddActive throws if Active is already present, so it fits only where the caller knows the
    /// entity is still without it. ReplaceActive covers both cases.
    /// </summary>
    public void AddActive(bool newValue) {
        var index = GameComponentsLookup.Active;
        // CreateComponent pops a pooled ActiveComponent when one is available and otherwise makes
        // a new instance. The object may therefore still hold the Value left by its previous
        // owner, and the assignment on the next line is what overwrites that.
        var component = (global::ActiveComponent)CreateComponent(index, typeof(global::ActiveComponent));
        component.Value = newValue;
        // Value is set before AddComponent, so anything reacting to the added event reads the new
        // value and not the leftover from the pool.
        AddComponent(index, component);
    }

    /// <summary>
    /// ReplaceActive works whether or not the component exists. With none present it behaves as an
    /// add. Otherwise the previous instance returns to the pool and a replaced event fires. No
    /// equality test is made, so ReplaceActive(true) on an entity whose Value is already true still
    /// raises the event.
    /// </summary>
    public void ReplaceActive(bool newValue) {
        var index = GameComponentsLookup.Active;
        var component = (global::ActiveComponent)CreateComponent(index, typeof(global::ActiveComponent));
        component.Value = newValue;
        // A different component object is swapped in rather than the current one being edited, and
        // the change reaches reactive code through the replace event. Assigning active.Value
        // directly would alter the data without any event.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// RemoveActive throws when Active is absent, so unlike writing false to a flag property, it is
    /// not a safe no-op.
    /// </summary>
    public void RemoveActive() {
        RemoveComponent(GameComponentsLookup.Active);
    }

    // ActiveListener
    public global::ActiveListenerComponent activeListener { get { return (global::ActiveListenerComponent)GetComponent(GameComponentsLookup.ActiveListener); } }
    /// <summary>
    /// Test hasActiveListener before reading activeListener, because the getter throws on an entity
    /// without the component. The single-listener remove below reads it with no such test.
    /// </summary>
    public bool hasActiveListener { get { return HasComponent(GameComponentsLookup.ActiveListener); } }

    /// <summary>
    /// The list is stored by reference, not copied. A caller that keeps the list and later edits it
    /// changes what this entity holds, and no event fires. A null list is accepted here too, but
    /// then the single-listener add below would call Add on null and throw.
    /// </summary>
    public void AddActiveListener(System.Collections.Generic.List<IActiveListener> newValue) {
        var index = GameComponentsLookup.ActiveListener;
        var component = (global::ActiveListenerComponent)CreateComponent(index, typeof(global::ActiveListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// This overload takes a whole list and puts it in place of whatever list was held, or attaches
    /// one if none was. The displaced component goes back to the pool.
    /// </summary>
    public void ReplaceActiveListener(System.Collections.Generic.List<IActiveListener> newValue) {
        var index = GameComponentsLookup.ActiveListener;
        var component = (global::ActiveListenerComponent)CreateComponent(index, typeof(global::ActiveListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveActiveListener() {
        RemoveComponent(GameComponentsLookup.ActiveListener);
    }

    /// <summary>
    /// This adds one listener without the caller handling the list. Trace: with no component, a new
    /// list [A] is made and the replace call attaches it as an add. A later call with B reuses that
    /// list, which becomes [A, B], and a fresh component wrapping the same list is swapped in. A
    /// literal AddActiveListener(null) does not compile, because both overloads take reference
    /// types and neither is more specific.
    /// </summary>
    public void AddActiveListener(IActiveListener value) {
        var listeners = hasActiveListener
            ? activeListener.value
            : new System.Collections.Generic.List<IActiveListener>();
        // List.Add does not reject duplicates, so adding A twice gives [A, A], and A appears twice
        // to whatever walks the list. The list keeps insertion order.
        listeners.Add(value);
        // Replace is used instead of Add because the component may already exist. It covers both
        // cases, and it raises an event even though the list object itself is the same one.
        ReplaceActiveListener(listeners);
    }

    /// <summary>
    /// Precondition: the component must exist, since activeListener is read without a has-test and
    /// throws otherwise.
    /// </summary>
    public void RemoveActiveListener(IActiveListener value, bool removeComponentWhenEmpty = true) {
        var listeners = activeListener.value;
        // List.Remove drops only the first match. When the listener is absent it returns false
        // without any error. For example, [A, A] minus A leaves [A].
        listeners.Remove(value);
        // Example: [A] minus A leaves a count of 0, so with the default argument the component is
        // removed and hasActiveListener becomes false. Passing false keeps the component with an
        // empty list, and a later single add appends to that same list. Removing an absent
        // listener still takes the replace branch and fires an event.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveActiveListener();
        } else {
            ReplaceActiveListener(listeners);
        }
    }

    // AnyActiveListener
    public global::AnyActiveListenerComponent anyActiveListener { get { return (global::AnyActiveListenerComponent)GetComponent(GameComponentsLookup.AnyActiveListener); } }
    /// <summary>
    /// The AnyActiveListener methods follow the ActiveListener pattern above and differ only in the
    /// index and the element type, IAnyActiveListener.
    /// </summary>
    public bool hasAnyActiveListener { get { return HasComponent(GameComponentsLookup.AnyActiveListener); } }

    /// <summary>
    /// This throws if the component is already attached. To grow an existing list, use the
    /// single-listener overload, which goes through Replace.
    /// </summary>
    public void AddAnyActiveListener(System.Collections.Generic.List<IAnyActiveListener> newValue) {
        var index = GameComponentsLookup.AnyActiveListener;
        var component = (global::AnyActiveListenerComponent)CreateComponent(index, typeof(global::AnyActiveListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with a different list drops this entity's reference to the old one. Listeners in
    /// the old list are then no longer reachable through anyActiveListener, although the old list
    /// object itself is left unchanged.
    /// </summary>
    public void ReplaceAnyActiveListener(System.Collections.Generic.List<IAnyActiveListener> newValue) {
        var index = GameComponentsLookup.AnyActiveListener;
        var component = (global::AnyActiveListenerComponent)CreateComponent(index, typeof(global::AnyActiveListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyActiveListener() {
        RemoveComponent(GameComponentsLookup.AnyActiveListener);
    }

    /// <summary>
    /// The current list is captured in a local before the replace call. After the replace, the old
    /// component instance sits in the pool and may be handed out again, but the list it pointed to
    /// has already been taken.
    /// </summary>
    public void AddAnyActiveListener(IAnyActiveListener value) {
        var listeners = hasAnyActiveListener
            ? anyActiveListener.value
            : new System.Collections.Generic.List<IAnyActiveListener>();
        listeners.Add(value);
        ReplaceAnyActiveListener(listeners);
    }

    public void RemoveAnyActiveListener(IAnyActiveListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyActiveListener.value;
        listeners.Remove(value);
        // The count is tested after the removal. So an entity that an earlier call with false left
        // holding an empty list loses the component on the next default call, even when that call
        // removes nothing.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyActiveListener();
        } else {
            ReplaceAnyActiveListener(listeners);
        }
    }

    // AnyBuildingListener
    public global::AnyBuildingListenerComponent anyBuildingListener { get { return (global::AnyBuildingListenerComponent)GetComponent(GameComponentsLookup.AnyBuildingListener); } }
    public bool hasAnyBuildingListener { get { return HasComponent(GameComponentsLookup.AnyBuildingListener); } }

    /// <summary>
    /// Because the list is held by reference, two entities given the same list object share it. A
    /// single-listener add on one appends to the list both hold, but only the entity the call was
    /// made on gets a replace event.
    /// </summary>
    public void AddAnyBuildingListener(System.Collections.Generic.List<IAnyBuildingListener> newValue) {
        var index = GameComponentsLookup.AnyBuildingListener;
        var component = (global::AnyBuildingListenerComponent)CreateComponent(index, typeof(global::AnyBuildingListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// ReplaceAnyBuildingListener with the list already held is a way to announce a change made
    /// directly to the list, since editing the list alone raises nothing.
    /// </summary>
    public void ReplaceAnyBuildingListener(System.Collections.Generic.List<IAnyBuildingListener> newValue) {
        var index = GameComponentsLookup.AnyBuildingListener;
        var component = (global::AnyBuildingListenerComponent)CreateComponent(index, typeof(global::AnyBuildingListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyBuildingListener() {
        RemoveComponent(GameComponentsLookup.AnyBuildingListener);
    }

    /// <summary>
    /// Each call grows the list by one entry. After k calls with distinct listeners, the list holds
    /// k entries in call order.
    /// </summary>
    public void AddAnyBuildingListener(IAnyBuildingListener value) {
        var listeners = hasAnyBuildingListener
            ? anyBuildingListener.value
            : new System.Collections.Generic.List<IAnyBuildingListener>();
        listeners.Add(value);
        ReplaceAnyBuildingListener(listeners);
    }

    /// <summary>
    /// Nothing guards an entity lacking this component. anyBuildingListener throws before
    /// List.Remove is reached, so check hasAnyBuildingListener first when unsure.
    /// </summary>
    public void RemoveAnyBuildingListener(IAnyBuildingListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyBuildingListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyBuildingListener();
        } else {
            ReplaceAnyBuildingListener(listeners);
        }
    }

    // AnyBuildingProtoListener
    public global::AnyBuildingProtoListenerComponent anyBuildingProtoListener { get { return (global::AnyBuildingProtoListenerComponent)GetComponent(GameComponentsLookup.AnyBuildingProtoListener); } }
    public bool hasAnyBuildingProtoListener { get { return HasComponent(GameComponentsLookup.AnyBuildingProtoListener); } }

    /// <summary>
    /// The list passed in becomes the component's value as is. An empty list is allowed, and it
    /// yields a present component with zero listeners.
    /// </summary>
    public void AddAnyBuildingProtoListener(System.Collections.Generic.List<IAnyBuildingProtoListener> newValue) {
        var index = GameComponentsLookup.AnyBuildingProtoListener;
        var component = (global::AnyBuildingProtoListenerComponent)CreateComponent(index, typeof(global::AnyBuildingProtoListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The instance displaced here goes back into the pool still pointing at its old list. It keeps
    /// that reference until a later CreateComponent for this index hands it out and value is
    /// reassigned.
    /// </summary>
    public void ReplaceAnyBuildingProtoListener(System.Collections.Generic.List<IAnyBuildingProtoListener> newValue) {
        var index = GameComponentsLookup.AnyBuildingProtoListener;
        var component = (global::AnyBuildingProtoListenerComponent)CreateComponent(index, typeof(global::AnyBuildingProtoListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyBuildingProtoListener() {
        RemoveComponent(GameComponentsLookup.AnyBuildingProtoListener);
    }

    /// <summary>
    /// A null listener is not filtered out. A variable of the interface type may hold null, and
    /// List.Add stores it, so code walking the list would meet a null entry.
    /// </summary>
    public void AddAnyBuildingProtoListener(IAnyBuildingProtoListener value) {
        var listeners = hasAnyBuildingProtoListener
            ? anyBuildingProtoListener.value
            : new System.Collections.Generic.List<IAnyBuildingProtoListener>();
        listeners.Add(value);
        ReplaceAnyBuildingProtoListener(listeners);
    }

    public void RemoveAnyBuildingProtoListener(IAnyBuildingProtoListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyBuildingProtoListener.value;
        // Remove(null) removes the first null entry if there is one, the same as for any other
        // value.
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyBuildingProtoListener();
        } else {
            ReplaceAnyBuildingProtoListener(listeners);
        }
    }

    // AnyBuildingRemovedInfoListener
    public global::AnyBuildingRemovedInfoListenerComponent anyBuildingRemovedInfoListener { get { return (global::AnyBuildingRemovedInfoListenerComponent)GetComponent(GameComponentsLookup.AnyBuildingRemovedInfoListener); } }
    public bool hasAnyBuildingRemovedInfoListener { get { return HasComponent(GameComponentsLookup.AnyBuildingRemovedInfoListener); } }

    /// <summary>
    /// This throws when the entity already has the component. Use
    /// ReplaceAnyBuildingRemovedInfoListener to overwrite the list instead.
    /// </summary>
    public void AddAnyBuildingRemovedInfoListener(System.Collections.Generic.List<IAnyBuildingRemovedInfoListener> newValue) {
        var index = GameComponentsLookup.AnyBuildingRemovedInfoListener;
        var component = (global::AnyBuildingRemovedInfoListenerComponent)CreateComponent(index, typeof(global::AnyBuildingRemovedInfoListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyBuildingRemovedInfoListener(System.Collections.Generic.List<IAnyBuildingRemovedInfoListener> newValue) {
        var index = GameComponentsLookup.AnyBuildingRemovedInfoListener;
        var component = (global::AnyBuildingRemovedInfoListenerComponent)CreateComponent(index, typeof(global::AnyBuildingRemovedInfoListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyBuildingRemovedInfoListener() {
        RemoveComponent(GameComponentsLookup.AnyBuildingRemovedInfoListener);
    }

    /// <summary>
    /// The result is identical whether the component existed or not: afterwards it is present and
    /// holds the old entries followed by the new one.
    /// </summary>
    public void AddAnyBuildingRemovedInfoListener(IAnyBuildingRemovedInfoListener value) {
        var listeners = hasAnyBuildingRemovedInfoListener
            ? anyBuildingRemovedInfoListener.value
            : new System.Collections.Generic.List<IAnyBuildingRemovedInfoListener>();
        listeners.Add(value);
        ReplaceAnyBuildingRemovedInfoListener(listeners);
    }

    public void RemoveAnyBuildingRemovedInfoListener(IAnyBuildingRemovedInfoListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyBuildingRemovedInfoListener.value;
        // Matching uses the listener's Equals method. That is reference equality unless the
        // listener type overrides it, so a different object that compares equal can be removed in
        // place of the one added.
        listeners.Remove(value);
        // The component is removed only when both conditions hold. With the default of true, the
        // last removal detaches the component instead of leaving an empty list behind.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyBuildingRemovedInfoListener();
        } else {
            ReplaceAnyBuildingRemovedInfoListener(listeners);
        }
    }

    // AnyBuildingRemovedListener
    public global::AnyBuildingRemovedListenerComponent anyBuildingRemovedListener { get { return (global::AnyBuildingRemovedListenerComponent)GetComponent(GameComponentsLookup.AnyBuildingRemovedListener); } }
    public bool hasAnyBuildingRemovedListener { get { return HasComponent(GameComponentsLookup.AnyBuildingRemovedListener); } }

    /// <summary>
    /// As with the other list components, the list passed in is not copied. Later edits by the
    /// caller show through with no event.
    /// </summary>
    public void AddAnyBuildingRemovedListener(System.Collections.Generic.List<IAnyBuildingRemovedListener> newValue) {
        var index = GameComponentsLookup.AnyBuildingRemovedListener;
        var component = (global::AnyBuildingRemovedListenerComponent)CreateComponent(index, typeof(global::AnyBuildingRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyBuildingRemovedListener(System.Collections.Generic.List<IAnyBuildingRemovedListener> newValue) {
        var index = GameComponentsLookup.AnyBuildingRemovedListener;
        var component = (global::AnyBuildingRemovedListenerComponent)CreateComponent(index, typeof(global::AnyBuildingRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyBuildingRemovedListener() {
        RemoveComponent(GameComponentsLookup.AnyBuildingRemovedListener);
    }

    /// <summary>
    /// This is the only shown path that both creates the list when absent and raises an event when
    /// present, so it is the simplest way to register one listener.
    /// </summary>
    public void AddAnyBuildingRemovedListener(IAnyBuildingRemovedListener value) {
        var listeners = hasAnyBuildingRemovedListener
            ? anyBuildingRemovedListener.value
            : new System.Collections.Generic.List<IAnyBuildingRemovedListener>();
        listeners.Add(value);
        ReplaceAnyBuildingRemovedListener(listeners);
    }

    public void RemoveAnyBuildingRemovedListener(IAnyBuildingRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyBuildingRemovedListener.value;
        // Example: [A, B, C] minus B gives [A, C]. The count is 2, so the replace branch runs, and
        // A and C stay in their original order.
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyBuildingRemovedListener();
        } else {
            // Replacing rather than leaving the component untouched means observers of this index
            // hear about every single removal, including ones that do not empty the list.
            ReplaceAnyBuildingRemovedListener(listeners);
        }
    }

    // AnyEngineerSentEventListener
    public global::AnyEngineerSentEventListenerComponent anyEngineerSentEventListener { get { return (global::AnyEngineerSentEventListenerComponent)GetComponent(GameComponentsLookup.AnyEngineerSentEventListener); } }
    public bool hasAnyEngineerSentEventListener { get { return HasComponent(GameComponentsLookup.AnyEngineerSentEventListener); } }

    /// <summary>
    /// Attach this with an initial list only when the entity has none yet. A second call throws.
    /// </summary>
    public void AddAnyEngineerSentEventListener(System.Collections.Generic.List<IAnyEngineerSentEventListener> newValue) {
        var index = GameComponentsLookup.AnyEngineerSentEventListener;
        var component = (global::AnyEngineerSentEventListenerComponent)CreateComponent(index, typeof(global::AnyEngineerSentEventListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyEngineerSentEventListener(System.Collections.Generic.List<IAnyEngineerSentEventListener> newValue) {
        var index = GameComponentsLookup.AnyEngineerSentEventListener;
        var component = (global::AnyEngineerSentEventListenerComponent)CreateComponent(index, typeof(global::AnyEngineerSentEventListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyEngineerSentEventListener() {
        RemoveComponent(GameComponentsLookup.AnyEngineerSentEventListener);
    }

    /// <summary>
    /// A fresh list is allocated only when hasAnyEngineerSentEventListener is false. From then on
    /// the same list object is extended in place.
    /// </summary>
    public void AddAnyEngineerSentEventListener(IAnyEngineerSentEventListener value) {
        var listeners = hasAnyEngineerSentEventListener
            ? anyEngineerSentEventListener.value
            : new System.Collections.Generic.List<IAnyEngineerSentEventListener>();
        listeners.Add(value);
        ReplaceAnyEngineerSentEventListener(listeners);
    }

    /// <summary>
    /// Trace with [A, B] and the default argument: removing A leaves [B] and replaces the
    /// component; removing B leaves [] and removes the component. A third call then throws, because
    /// anyEngineerSentEventListener is read from an entity that no longer has it.
    /// </summary>
    public void RemoveAnyEngineerSentEventListener(IAnyEngineerSentEventListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyEngineerSentEventListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyEngineerSentEventListener();
        } else {
            ReplaceAnyEngineerSentEventListener(listeners);
        }
    }

    // AnyObstacleListener
    public global::AnyObstacleListenerComponent anyObstacleListener { get { return (global::AnyObstacleListenerComponent)GetComponent(GameComponentsLookup.AnyObstacleListener); } }
    public bool hasAnyObstacleListener { get { return HasComponent(GameComponentsLookup.AnyObstacleListener); } }

    /// <summary>
    /// A component attached here with an empty list stays attached at zero listeners. Only the
    /// single-listener remove below detaches it on emptiness.
    /// </summary>
    public void AddAnyObstacleListener(System.Collections.Generic.List<IAnyObstacleListener> newValue) {
        var index = GameComponentsLookup.AnyObstacleListener;
        var component = (global::AnyObstacleListenerComponent)CreateComponent(index, typeof(global::AnyObstacleListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyObstacleListener(System.Collections.Generic.List<IAnyObstacleListener> newValue) {
        var index = GameComponentsLookup.AnyObstacleListener;
        var component = (global::AnyObstacleListenerComponent)CreateComponent(index, typeof(global::AnyObstacleListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// RemoveAnyObstacleListener() with no arguments drops the whole list at once, however many
    /// entries it holds. It throws if the component is absent.
    /// </summary>
    public void RemoveAnyObstacleListener() {
        RemoveComponent(GameComponentsLookup.AnyObstacleListener);
    }

    /// <summary>
    /// The helper reads the list through anyObstacleListener, which casts the stored component to
    /// AnyObstacleListenerComponent, so it works only while that index holds that type.
    /// </summary>
    public void AddAnyObstacleListener(IAnyObstacleListener value) {
        var listeners = hasAnyObstacleListener
            ? anyObstacleListener.value
            : new System.Collections.Generic.List<IAnyObstacleListener>();
        listeners.Add(value);
        ReplaceAnyObstacleListener(listeners);
    }

    public void RemoveAnyObstacleListener(IAnyObstacleListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyObstacleListener.value;
        listeners.Remove(value);
        // At a count of zero with the default argument, the component is removed, so
        // hasAnyObstacleListener reports false afterwards.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyObstacleListener();
        } else {
            ReplaceAnyObstacleListener(listeners);
        }
    }

    // AnyRefillEventListener
    public global::AnyRefillEventListenerComponent anyRefillEventListener { get { return (global::AnyRefillEventListenerComponent)GetComponent(GameComponentsLookup.AnyRefillEventListener); } }
    public bool hasAnyRefillEventListener { get { return HasComponent(GameComponentsLookup.AnyRefillEventListener); } }

    /// <summary>
    /// This method and the replace that follows store whatever reference they receive, including
    /// null.
    /// </summary>
    public void AddAnyRefillEventListener(System.Collections.Generic.List<IAnyRefillEventListener> newValue) {
        var index = GameComponentsLookup.AnyRefillEventListener;
        var component = (global::AnyRefillEventListenerComponent)CreateComponent(index, typeof(global::AnyRefillEventListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// If null is stored here, the single-listener add would later call Add on null, and the
    /// single-listener remove would call Remove on null, and both throw a NullReferenceException.
    /// </summary>
    public void ReplaceAnyRefillEventListener(System.Collections.Generic.List<IAnyRefillEventListener> newValue) {
        var index = GameComponentsLookup.AnyRefillEventListener;
        var component = (global::AnyRefillEventListenerComponent)CreateComponent(index, typeof(global::AnyRefillEventListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyRefillEventListener() {
        RemoveComponent(GameComponentsLookup.AnyRefillEventListener);
    }

    /// <summary>
    /// Each call raises exactly one event on this index: an added event when the component was
    /// missing, otherwise a replaced event.
    /// </summary>
    public void AddAnyRefillEventListener(IAnyRefillEventListener value) {
        var listeners = hasAnyRefillEventListener
            ? anyRefillEventListener.value
            : new System.Collections.Generic.List<IAnyRefillEventListener>();
        listeners.Add(value);
        ReplaceAnyRefillEventListener(listeners);
    }

    /// <summary>
    /// The list is edited in place before the replace, so a caller that kept a reference to this
    /// list sees the removal at once, even before any event handlers run.
    /// </summary>
    public void RemoveAnyRefillEventListener(IAnyRefillEventListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyRefillEventListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyRefillEventListener();
        } else {
            ReplaceAnyRefillEventListener(listeners);
        }
    }

    // AnyResearchListener
    public global::AnyResearchListenerComponent anyResearchListener { get { return (global::AnyResearchListenerComponent)GetComponent(GameComponentsLookup.AnyResearchListener); } }
    public bool hasAnyResearchListener { get { return HasComponent(GameComponentsLookup.AnyResearchListener); } }

    /// <summary>
    /// Passing a list that some other code still edits ties this entity to that code. Those edits
    /// take effect here without any event.
    /// </summary>
    public void AddAnyResearchListener(System.Collections.Generic.List<IAnyResearchListener> newValue) {
        var index = GameComponentsLookup.AnyResearchListener;
        var component = (global::AnyResearchListenerComponent)CreateComponent(index, typeof(global::AnyResearchListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyResearchListener(System.Collections.Generic.List<IAnyResearchListener> newValue) {
        var index = GameComponentsLookup.AnyResearchListener;
        var component = (global::AnyResearchListenerComponent)CreateComponent(index, typeof(global::AnyResearchListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// This drops every research listener on the entity at once. It throws if none was attached.
    /// </summary>
    public void RemoveAnyResearchListener() {
        RemoveComponent(GameComponentsLookup.AnyResearchListener);
    }

    /// <summary>
    /// With no component, this builds a one-entry list. The replace call then behaves as an add,
    /// because Entitas adds when the index is empty.
    /// </summary>
    public void AddAnyResearchListener(IAnyResearchListener value) {
        var listeners = hasAnyResearchListener
            ? anyResearchListener.value
            : new System.Collections.Generic.List<IAnyResearchListener>();
        listeners.Add(value);
        ReplaceAnyResearchListener(listeners);
    }

    /// <summary>
    /// The removeComponentWhenEmpty argument defaults to true. A call with only the listener
    /// therefore detaches the component once the last entry is gone.
    /// </summary>
    public void RemoveAnyResearchListener(IAnyResearchListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyResearchListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyResearchListener();
        } else {
            ReplaceAnyResearchListener(listeners);
        }
    }

    // AnySaveGameListener
    public global::AnySaveGameListenerComponent anySaveGameListener { get { return (global::AnySaveGameListenerComponent)GetComponent(GameComponentsLookup.AnySaveGameListener); } }
    public bool hasAnySaveGameListener { get { return HasComponent(GameComponentsLookup.AnySaveGameListener); } }

    /// <summary>
    /// This attaches the list without checking its contents. Duplicates or nulls already in it are
    /// kept as given.
    /// </summary>
    public void AddAnySaveGameListener(System.Collections.Generic.List<IAnySaveGameListener> newValue) {
        var index = GameComponentsLookup.AnySaveGameListener;
        var component = (global::AnySaveGameListenerComponent)CreateComponent(index, typeof(global::AnySaveGameListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnySaveGameListener(System.Collections.Generic.List<IAnySaveGameListener> newValue) {
        var index = GameComponentsLookup.AnySaveGameListener;
        var component = (global::AnySaveGameListenerComponent)CreateComponent(index, typeof(global::AnySaveGameListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnySaveGameListener() {
        RemoveComponent(GameComponentsLookup.AnySaveGameListener);
    }

    /// <summary>
    /// One event is raised per call, on the AnySaveGameListener index only. Other indices on the
    /// entity are untouched.
    /// </summary>
    public void AddAnySaveGameListener(IAnySaveGameListener value) {
        var listeners = hasAnySaveGameListener
            ? anySaveGameListener.value
            : new System.Collections.Generic.List<IAnySaveGameListener>();
        listeners.Add(value);
        ReplaceAnySaveGameListener(listeners);
    }

    /// <summary>
    /// Each single removal raises exactly one event. It is a removed event when the default
    /// argument empties the list, and a replaced event in every other case, including when nothing
    /// matched.
    /// </summary>
    public void RemoveAnySaveGameListener(IAnySaveGameListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anySaveGameListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnySaveGameListener();
        } else {
            ReplaceAnySaveGameListener(listeners);
        }
    }

    // AnySellEnergyEventListener
    public global::AnySellEnergyEventListenerComponent anySellEnergyEventListener { get { return (global::AnySellEnergyEventListenerComponent)GetComponent(GameComponentsLookup.AnySellEnergyEventListener); } }
    public bool hasAnySellEnergyEventListener { get { return HasComponent(GameComponentsLookup.AnySellEnergyEventListener); } }

    /// <summary>
    /// The list instance given here is the one the single-listener helpers will keep growing and
    /// shrinking later.
    /// </summary>
    public void AddAnySellEnergyEventListener(System.Collections.Generic.List<IAnySellEnergyEventListener> newValue) {
        var index = GameComponentsLookup.AnySellEnergyEventListener;
        var component = (global::AnySellEnergyEventListenerComponent)CreateComponent(index, typeof(global::AnySellEnergyEventListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnySellEnergyEventListener(System.Collections.Generic.List<IAnySellEnergyEventListener> newValue) {
        var index = GameComponentsLookup.AnySellEnergyEventListener;
        var component = (global::AnySellEnergyEventListenerComponent)CreateComponent(index, typeof(global::AnySellEnergyEventListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnySellEnergyEventListener() {
        RemoveComponent(GameComponentsLookup.AnySellEnergyEventListener);
    }

    /// <summary>
    /// After the component has been removed, hasAnySellEnergyEventListener is false, so the next
    /// call starts a brand-new list rather than reviving the old one.
    /// </summary>
    public void AddAnySellEnergyEventListener(IAnySellEnergyEventListener value) {
        var listeners = hasAnySellEnergyEventListener
            ? anySellEnergyEventListener.value
            : new System.Collections.Generic.List<IAnySellEnergyEventListener>();
        listeners.Add(value);
        ReplaceAnySellEnergyEventListener(listeners);
    }

    public void RemoveAnySellEnergyEventListener(IAnySellEnergyEventListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anySellEnergyEventListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            // The component detached here goes to the pool. Its old list reference is overwritten
            // the next time CreateComponent for this index hands it out.
            RemoveAnySellEnergyEventListener();
        } else {
            ReplaceAnySellEnergyEventListener(listeners);
        }
    }

    // AnyStationListener
    public global::AnyStationListenerComponent anyStationListener { get { return (global::AnyStationListenerComponent)GetComponent(GameComponentsLookup.AnyStationListener); } }
    public bool hasAnyStationListener { get { return HasComponent(GameComponentsLookup.AnyStationListener); } }

    /// <summary>
    /// Lists on different indices are independent. An object registered here is unaffected by its
    /// removal from any other listener list.
    /// </summary>
    public void AddAnyStationListener(System.Collections.Generic.List<IAnyStationListener> newValue) {
        var index = GameComponentsLookup.AnyStationListener;
        var component = (global::AnyStationListenerComponent)CreateComponent(index, typeof(global::AnyStationListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyStationListener(System.Collections.Generic.List<IAnyStationListener> newValue) {
        var index = GameComponentsLookup.AnyStationListener;
        var component = (global::AnyStationListenerComponent)CreateComponent(index, typeof(global::AnyStationListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyStationListener() {
        RemoveComponent(GameComponentsLookup.AnyStationListener);
    }

    /// <summary>
    /// The cost is one list append plus one component swap, so registration does not walk the
    /// existing entries.
    /// </summary>
    public void AddAnyStationListener(IAnyStationListener value) {
        var listeners = hasAnyStationListener
            ? anyStationListener.value
            : new System.Collections.Generic.List<IAnyStationListener>();
        listeners.Add(value);
        ReplaceAnyStationListener(listeners);
    }

    public void RemoveAnyStationListener(IAnyStationListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyStationListener.value;
        // Remove scans from the front until it finds the first match, so its cost grows with the
        // list length.
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyStationListener();
        } else {
            ReplaceAnyStationListener(listeners);
        }
    }

    // AnySuperShipActiveListener
    public global::AnySuperShipActiveListenerComponent anySuperShipActiveListener { get { return (global::AnySuperShipActiveListenerComponent)GetComponent(GameComponentsLookup.AnySuperShipActiveListener); } }
    public bool hasAnySuperShipActiveListener { get { return HasComponent(GameComponentsLookup.AnySuperShipActiveListener); } }

    /// <summary>
    /// The initial list is taken as the full contents of the component, with no merge against an
    /// existing list.
    /// </summary>
    public void AddAnySuperShipActiveListener(System.Collections.Generic.List<IAnySuperShipActiveListener> newValue) {
        var index = GameComponentsLookup.AnySuperShipActiveListener;
        var component = (global::AnySuperShipActiveListenerComponent)CreateComponent(index, typeof(global::AnySuperShipActiveListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnySuperShipActiveListener(System.Collections.Generic.List<IAnySuperShipActiveListener> newValue) {
        var index = GameComponentsLookup.AnySuperShipActiveListener;
        var component = (global::AnySuperShipActiveListenerComponent)CreateComponent(index, typeof(global::AnySuperShipActiveListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnySuperShipActiveListener() {
        RemoveComponent(GameComponentsLookup.AnySuperShipActiveListener);
    }

    /// <summary>
    /// Insertion order is preserved, and re-registering moves an entry to the end. For example, [A,
    /// B] with A removed and then added again gives [B, A].
    /// </summary>
    public void AddAnySuperShipActiveListener(IAnySuperShipActiveListener value) {
        var listeners = hasAnySuperShipActiveListener
            ? anySuperShipActiveListener.value
            : new System.Collections.Generic.List<IAnySuperShipActiveListener>();
        listeners.Add(value);
        ReplaceAnySuperShipActiveListener(listeners);
    }

    public void RemoveAnySuperShipActiveListener(IAnySuperShipActiveListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anySuperShipActiveListener.value;
        // Only one occurrence is removed per call. Clearing a listener added twice needs two
        // calls.
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnySuperShipActiveListener();
        } else {
            ReplaceAnySuperShipActiveListener(listeners);
        }
    }

    // AnyUpgradeListener
    public global::AnyUpgradeListenerComponent anyUpgradeListener { get { return (global::AnyUpgradeListenerComponent)GetComponent(GameComponentsLookup.AnyUpgradeListener); } }
    public bool hasAnyUpgradeListener { get { return HasComponent(GameComponentsLookup.AnyUpgradeListener); } }

    /// <summary>
    /// This method and ReplaceAnyUpgradeListener differ only in AddComponent versus
    /// ReplaceComponent. The first throws on an occupied index, while the second also works on an
    /// empty one.
    /// </summary>
    public void AddAnyUpgradeListener(System.Collections.Generic.List<IAnyUpgradeListener> newValue) {
        var index = GameComponentsLookup.AnyUpgradeListener;
        var component = (global::AnyUpgradeListenerComponent)CreateComponent(index, typeof(global::AnyUpgradeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyUpgradeListener(System.Collections.Generic.List<IAnyUpgradeListener> newValue) {
        var index = GameComponentsLookup.AnyUpgradeListener;
        var component = (global::AnyUpgradeListenerComponent)CreateComponent(index, typeof(global::AnyUpgradeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyUpgradeListener() {
        RemoveComponent(GameComponentsLookup.AnyUpgradeListener);
    }

    /// <summary>
    /// The list grows by one on every call, whether or not the listener is already in it.
    /// </summary>
    public void AddAnyUpgradeListener(IAnyUpgradeListener value) {
        var listeners = hasAnyUpgradeListener
            ? anyUpgradeListener.value
            : new System.Collections.Generic.List<IAnyUpgradeListener>();
        listeners.Add(value);
        ReplaceAnyUpgradeListener(listeners);
    }

    public void RemoveAnyUpgradeListener(IAnyUpgradeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyUpgradeListener.value;
        listeners.Remove(value);
        // The emptiness test runs after Remove, so the call that takes out the last entry is the
        // one that detaches the component.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyUpgradeListener();
        } else {
            ReplaceAnyUpgradeListener(listeners);
        }
    }

    // Ascension
    public global::AscensionComponent ascension { get { return (global::AscensionComponent)GetComponent(GameComponentsLookup.Ascension); } }
    public bool hasAscension { get { return HasComponent(GameComponentsLookup.Ascension); } }

    /// <summary>
    /// Ascension holds a single int with no range check here. Negative values or zero are stored as
    /// given.
    /// </summary>
    public void AddAscension(int newValue) {
        var index = GameComponentsLookup.Ascension;
        var component = (global::AscensionComponent)CreateComponent(index, typeof(global::AscensionComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// No comparison with the current value is made. ReplaceAscension(3) on an entity already at 3
    /// still swaps components and fires a replaced event.
    /// </summary>
    public void ReplaceAscension(int newValue) {
        var index = GameComponentsLookup.Ascension;
        var component = (global::AscensionComponent)CreateComponent(index, typeof(global::AscensionComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// This throws when Ascension is absent. Check hasAscension first if that is possible.
    /// </summary>
    public void RemoveAscension() {
        RemoveComponent(GameComponentsLookup.Ascension);
    }

    // AscensionListener
    public global::AscensionListenerComponent ascensionListener { get { return (global::AscensionListenerComponent)GetComponent(GameComponentsLookup.AscensionListener); } }
    /// <summary>
    /// AscensionListener occupies its own index, separate from Ascension. Removing Ascension does
    /// not touch the listeners, and removing the listeners does not touch Ascension.
    /// </summary>
    public bool hasAscensionListener { get { return HasComponent(GameComponentsLookup.AscensionListener); } }

    public void AddAscensionListener(System.Collections.Generic.List<IAscensionListener> newValue) {
        var index = GameComponentsLookup.AscensionListener;
        var component = (global::AscensionListenerComponent)CreateComponent(index, typeof(global::AscensionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAscensionListener(System.Collections.Generic.List<IAscensionListener> newValue) {
        var index = GameComponentsLookup.AscensionListener;
        var component = (global::AscensionListenerComponent)CreateComponent(index, typeof(global::AscensionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAscensionListener() {
        RemoveComponent(GameComponentsLookup.AscensionListener);
    }

    /// <summary>
    /// The first call creates the list and attaches the component. Later calls extend the same list
    /// and re-announce it through a replace.
    /// </summary>
    public void AddAscensionListener(IAscensionListener value) {
        var listeners = hasAscensionListener
            ? ascensionListener.value
            : new System.Collections.Generic.List<IAscensionListener>();
        listeners.Add(value);
        ReplaceAscensionListener(listeners);
    }

    /// <summary>
    /// With removeComponentWhenEmpty set to false, the component survives at zero entries, so
    /// hasAscensionListener stays true with nothing in the list.
    /// </summary>
    public void RemoveAscensionListener(IAscensionListener value, bool removeComponentWhenEmpty = true) {
        var listeners = ascensionListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAscensionListener();
        } else {
            ReplaceAscensionListener(listeners);
        }
    }

    // Building
    public global::BuildingComponent building { get { return (global::BuildingComponent)GetComponent(GameComponentsLookup.Building); } }
    public bool hasBuilding { get { return HasComponent(GameComponentsLookup.Building); } }

    /// <summary>
    /// Both fields are set together. Building has no way to change only one of them, so every call
    /// supplies Id and Type.
    /// </summary>
    public void AddBuilding(string newId, global::BuildingType newType) {
        var index = GameComponentsLookup.Building;
        var component = (global::BuildingComponent)CreateComponent(index, typeof(global::BuildingComponent));
        component.Id = newId;
        component.Type = newType;
        AddComponent(index, component);
    }

    /// <summary>
    /// To change only Type, pass the current Id back in, as in ReplaceBuilding(building.Id,
    /// newType). The argument is read before the old component is returned to the pool.
    /// </summary>
    public void ReplaceBuilding(string newId, global::BuildingType newType) {
        var index = GameComponentsLookup.Building;
        var component = (global::BuildingComponent)CreateComponent(index, typeof(global::BuildingComponent));
        component.Id = newId;
        component.Type = newType;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// This throws when the entity has no Building component.
    /// </summary>
    public void RemoveBuilding() {
        RemoveComponent(GameComponentsLookup.Building);
    }

    // BuildingLink
    public global::BuildingLinkComponent buildingLink { get { return (global::BuildingLinkComponent)GetComponent(GameComponentsLookup.BuildingLink); } }
    public bool hasBuildingLink { get { return HasComponent(GameComponentsLookup.BuildingLink); } }

    /// <summary>
    /// Value holds a reference to another GameEntity. This entity keeps that reference until the
    /// link is replaced or removed.
    /// </summary>
    public void AddBuildingLink(GameEntity newValue) {
        var index = GameComponentsLookup.BuildingLink;
        var component = (global::BuildingLinkComponent)CreateComponent(index, typeof(global::BuildingLinkComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing the link points this entity at a different target. The previous target is left as
    /// it was.
    /// </summary>
    public void ReplaceBuildingLink(GameEntity newValue) {
        var index = GameComponentsLookup.BuildingLink;
        var component = (global::BuildingLinkComponent)CreateComponent(index, typeof(global::BuildingLinkComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removal detaches the link component. The entity it referred to is not affected.
    /// </summary>
    public void RemoveBuildingLink() {
        RemoveComponent(GameComponentsLookup.BuildingLink);
    }

    // BuildingProto
    public global::BuildingProtoComponent buildingProto { get { return (global::BuildingProtoComponent)GetComponent(GameComponentsLookup.BuildingProto); } }
    public bool hasBuildingProto { get { return HasComponent(GameComponentsLookup.BuildingProto); } }

    /// <summary>
    /// All five fields are written on every add. A pooled instance could otherwise carry Id,
    /// IsUnlocked, LifetimeSeconds, VisualUpgradeLevel or Production from its last owner.
    /// </summary>
    public void AddBuildingProto(string newId, bool newIsUnlocked, int newLifetimeSeconds, int newVisualUpgradeLevel, EngNotation newProduction) {
        var index = GameComponentsLookup.BuildingProto;
        var component = (global::BuildingProtoComponent)CreateComponent(index, typeof(global::BuildingProtoComponent));
        component.Id = newId;
        component.IsUnlocked = newIsUnlocked;
        component.LifetimeSeconds = newLifetimeSeconds;
        component.VisualUpgradeLevel = newVisualUpgradeLevel;
        component.Production = newProduction;
        AddComponent(index, component);
    }

    /// <summary>
    /// To change one field, read the other four from buildingProto first and pass them back. A
    /// reference to the old component kept past this call points at an instance that is now in the
    /// pool, and a later CreateComponent for this index may overwrite its fields.
    /// </summary>
    public void ReplaceBuildingProto(string newId, bool newIsUnlocked, int newLifetimeSeconds, int newVisualUpgradeLevel, EngNotation newProduction) {
        var index = GameComponentsLookup.BuildingProto;
        var component = (global::BuildingProtoComponent)CreateComponent(index, typeof(global::BuildingProtoComponent));
        component.Id = newId;
        component.IsUnlocked = newIsUnlocked;
        component.LifetimeSeconds = newLifetimeSeconds;
        component.VisualUpgradeLevel = newVisualUpgradeLevel;
        component.Production = newProduction;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// This throws if BuildingProto is absent.
    /// </summary>
    public void RemoveBuildingProto() {
        RemoveComponent(GameComponentsLookup.BuildingProto);
    }

    // BuildingRemovedInfo
    public global::BuildingRemovedInfoComponent buildingRemovedInfo { get { return (global::BuildingRemovedInfoComponent)GetComponent(GameComponentsLookup.BuildingRemovedInfo); } }
    public bool hasBuildingRemovedInfo { get { return HasComponent(GameComponentsLookup.BuildingRemovedInfo); } }

    /// <summary>
    /// Id, StationId and E are stored as given. E is a GameEntity reference that this entity keeps
    /// until the component is replaced or removed.
    /// </summary>
    public void AddBuildingRemovedInfo(string newId, int newStationId, GameEntity newE) {
        var index = GameComponentsLookup.BuildingRemovedInfo;
        var component = (global::BuildingRemovedInfoComponent)CreateComponent(index, typeof(global::BuildingRemovedInfoComponent));
        component.Id = newId;
        component.StationId = newStationId;
        component.E = newE;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing overwrites all three fields at once. Fields that should stay the same must be
    /// passed back from buildingRemovedInfo.
    /// </summary>
    public void ReplaceBuildingRemovedInfo(string newId, int newStationId, GameEntity newE) {
        var index = GameComponentsLookup.BuildingRemovedInfo;
        var component = (global::BuildingRemovedInfoComponent)CreateComponent(index, typeof(global::BuildingRemovedInfoComponent));
        component.Id = newId;
        component.StationId = newStationId;
        component.E = newE;
        ReplaceComponent(index, component);
    }

    public void RemoveBuildingRemovedInfo() {
        RemoveComponent(GameComponentsLookup.BuildingRemovedInfo);
    }

    // CurrentTick
    public global::CurrentTickComponent currentTick { get { return (global::CurrentTickComponent)GetComponent(GameComponentsLookup.CurrentTick); } }
    public bool hasCurrentTick { get { return HasComponent(GameComponentsLookup.CurrentTick); } }

    /// <summary>
    /// The tick is a plain int. Nothing here keeps it in step with any other value.
    /// </summary>
    public void AddCurrentTick(int newValue) {
        var index = GameComponentsLookup.CurrentTick;
        var component = (global::CurrentTickComponent)CreateComponent(index, typeof(global::CurrentTickComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A typical advance is ReplaceCurrentTick(currentTick.Value + 1): the sum is computed before
    /// the call, from the component still attached. At int.MaxValue, in C#'s default unchecked
    /// context, the sum wraps to int.MinValue.
    /// </summary>
    public void ReplaceCurrentTick(int newValue) {
        var index = GameComponentsLookup.CurrentTick;
        var component = (global::CurrentTickComponent)CreateComponent(index, typeof(global::CurrentTickComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentTick() {
        RemoveComponent(GameComponentsLookup.CurrentTick);
    }

    // EngineerSentEvent
    public global::EngineerSentEventComponent engineerSentEvent { get { return (global::EngineerSentEventComponent)GetComponent(GameComponentsLookup.EngineerSentEvent); } }
    public bool hasEngineerSentEvent { get { return HasComponent(GameComponentsLookup.EngineerSentEvent); } }

    /// <summary>
    /// If the component from an earlier event is still attached, this throws.
    /// ReplaceEngineerSentEvent overwrites it instead, so only the latest Obstacle and Forward
    /// remain.
    /// </summary>
    public void AddEngineerSentEvent(GameEntity newObstacle, bool newForward) {
        var index = GameComponentsLookup.EngineerSentEvent;
        var component = (global::EngineerSentEventComponent)CreateComponent(index, typeof(global::EngineerSentEventComponent));
        component.Obstacle = newObstacle;
        component.Forward = newForward;
        AddComponent(index, component);
    }

    /// <summary>
    /// Obstacle is a GameEntity reference, and Forward is a bool. Both are written on every
    /// replace.
    /// </summary>
    public void ReplaceEngineerSentEvent(GameEntity newObstacle, bool newForward) {
        var index = GameComponentsLookup.EngineerSentEvent;
        var component = (global::EngineerSentEventComponent)CreateComponent(index, typeof(global::EngineerSentEventComponent));
        component.Obstacle = newObstacle;
        component.Forward = newForward;
        ReplaceComponent(index, component);
    }

    public void RemoveEngineerSentEvent() {
        RemoveComponent(GameComponentsLookup.EngineerSentEvent);
    }

    // Engineers
    public global::EngineersComponent engineers { get { return (global::EngineersComponent)GetComponent(GameComponentsLookup.Engineers); } }
    public bool hasEngineers { get { return HasComponent(GameComponentsLookup.Engineers); } }

    /// <summary>
    /// Free and MaxFree are stored as given. Nothing here enforces Free being at most MaxFree, so
    /// AddEngineers(5, 3) is accepted.
    /// </summary>
    public void AddEngineers(int newFree, int newMaxFree) {
        var index = GameComponentsLookup.Engineers;
        var component = (global::EngineersComponent)CreateComponent(index, typeof(global::EngineersComponent));
        component.Free = newFree;
        component.MaxFree = newMaxFree;
        AddComponent(index, component);
    }

    /// <summary>
    /// To spend one engineer, use ReplaceEngineers(engineers.Free - 1, engineers.MaxFree). Nothing
    /// here stops Free from going below zero.
    /// </summary>
    public void ReplaceEngineers(int newFree, int newMaxFree) {
        var index = GameComponentsLookup.Engineers;
        var component = (global::EngineersComponent)CreateComponent(index, typeof(global::EngineersComponent));
        component.Free = newFree;
        component.MaxFree = newMaxFree;
        ReplaceComponent(index, component);
    }

    public void RemoveEngineers() {
        RemoveComponent(GameComponentsLookup.Engineers);
    }

    // GameAnyTimerListener
    public global::GameAnyTimerListenerComponent gameAnyTimerListener { get { return (global::GameAnyTimerListenerComponent)GetComponent(GameComponentsLookup.GameAnyTimerListener); } }
    public bool hasGameAnyTimerListener { get { return HasComponent(GameComponentsLookup.GameAnyTimerListener); } }

    /// <summary>
    /// Attaching a list here is separate from any Timer component on the entity. The two indices do
    /// not interact in this class.
    /// </summary>
    public void AddGameAnyTimerListener(System.Collections.Generic.List<IGameAnyTimerListener> newValue) {
        var index = GameComponentsLookup.GameAnyTimerListener;
        var component = (global::GameAnyTimerListenerComponent)CreateComponent(index, typeof(global::GameAnyTimerListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGameAnyTimerListener(System.Collections.Generic.List<IGameAnyTimerListener> newValue) {
        var index = GameComponentsLookup.GameAnyTimerListener;
        var component = (global::GameAnyTimerListenerComponent)CreateComponent(index, typeof(global::GameAnyTimerListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameAnyTimerListener() {
        RemoveComponent(GameComponentsLookup.GameAnyTimerListener);
    }

    /// <summary>
    /// The first call creates the list, and later calls append to it. Each raises one event on this
    /// index.
    /// </summary>
    public void AddGameAnyTimerListener(IGameAnyTimerListener value) {
        var listeners = hasGameAnyTimerListener
            ? gameAnyTimerListener.value
            : new System.Collections.Generic.List<IGameAnyTimerListener>();
        listeners.Add(value);
        ReplaceGameAnyTimerListener(listeners);
    }

    /// <summary>
    /// The default argument of true detaches the component once the list is empty.
    /// RemoveGameAnyTimerListener() with no arguments instead selects the parameterless overload
    /// and drops every entry at once.
    /// </summary>
    public void RemoveGameAnyTimerListener(IGameAnyTimerListener value, bool removeComponentWhenEmpty = true) {
        var listeners = gameAnyTimerListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveGameAnyTimerListener();
        } else {
            ReplaceGameAnyTimerListener(listeners);
        }
    }

    // GameAnyTimerStoppedListener
    public global::GameAnyTimerStoppedListenerComponent gameAnyTimerStoppedListener { get { return (global::GameAnyTimerStoppedListenerComponent)GetComponent(GameComponentsLookup.GameAnyTimerStoppedListener); } }
    public bool hasGameAnyTimerStoppedListener { get { return HasComponent(GameComponentsLookup.GameAnyTimerStoppedListener); } }

    /// <summary>
    /// This throws if the component already exists. Use the replace form to swap the whole list.
    /// </summary>
    public void AddGameAnyTimerStoppedListener(System.Collections.Generic.List<IGameAnyTimerStoppedListener> newValue) {
        var index = GameComponentsLookup.GameAnyTimerStoppedListener;
        var component = (global::GameAnyTimerStoppedListenerComponent)CreateComponent(index, typeof(global::GameAnyTimerStoppedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGameAnyTimerStoppedListener(System.Collections.Generic.List<IGameAnyTimerStoppedListener> newValue) {
        var index = GameComponentsLookup.GameAnyTimerStoppedListener;
        var component = (global::GameAnyTimerStoppedListenerComponent)CreateComponent(index, typeof(global::GameAnyTimerStoppedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameAnyTimerStoppedListener() {
        RemoveComponent(GameComponentsLookup.GameAnyTimerStoppedListener);
    }

    /// <summary>
    /// A listener added here stays in the list until a matching remove. Nothing else in this class
    /// clears it.
    /// </summary>
    public void AddGameAnyTimerStoppedListener(IGameAnyTimerStoppedListener value) {
        var listeners = hasGameAnyTimerStoppedListener
            ? gameAnyTimerStoppedListener.value
            : new System.Collections.Generic.List<IGameAnyTimerStoppedListener>();
        listeners.Add(value);
        ReplaceGameAnyTimerStoppedListener(listeners);
    }

    /// <summary>
    /// A one-argument call binds to this overload with removeComponentWhenEmpty set to true. A call
    /// with no arguments binds to the parameterless RemoveGameAnyTimerStoppedListener, which
    /// removes the whole component.
    /// </summary>
    public void RemoveGameAnyTimerStoppedListener(IGameAnyTimerStoppedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = gameAnyTimerStoppedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveGameAnyTimerStoppedListener();
        } else {
            ReplaceGameAnyTimerStoppedListener(listeners);
        }
    }

    // GameTimerStoppedListener
    public global::GameTimerStoppedListenerComponent gameTimerStoppedListener { get { return (global::GameTimerStoppedListenerComponent)GetComponent(GameComponentsLookup.GameTimerStoppedListener); } }
    public bool hasGameTimerStoppedListener { get { return HasComponent(GameComponentsLookup.GameTimerStoppedListener); } }

    /// <summary>
    /// GameTimerStoppedListener is separate from TimerStopped. Its listeners stay attached when
    /// TimerStopped is added or removed.
    /// </summary>
    public void AddGameTimerStoppedListener(System.Collections.Generic.List<IGameTimerStoppedListener> newValue) {
        var index = GameComponentsLookup.GameTimerStoppedListener;
        var component = (global::GameTimerStoppedListenerComponent)CreateComponent(index, typeof(global::GameTimerStoppedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGameTimerStoppedListener(System.Collections.Generic.List<IGameTimerStoppedListener> newValue) {
        var index = GameComponentsLookup.GameTimerStoppedListener;
        var component = (global::GameTimerStoppedListenerComponent)CreateComponent(index, typeof(global::GameTimerStoppedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameTimerStoppedListener() {
        RemoveComponent(GameComponentsLookup.GameTimerStoppedListener);
    }

    /// <summary>
    /// Registration appends the listener, so a listener registered on two entities sits in two
    /// separate lists unless those entities share one list object.
    /// </summary>
    public void AddGameTimerStoppedListener(IGameTimerStoppedListener value) {
        var listeners = hasGameTimerStoppedListener
            ? gameTimerStoppedListener.value
            : new System.Collections.Generic.List<IGameTimerStoppedListener>();
        listeners.Add(value);
        ReplaceGameTimerStoppedListener(listeners);
    }

    public void RemoveGameTimerStoppedListener(IGameTimerStoppedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = gameTimerStoppedListener.value;
        listeners.Remove(value);
        // Only the default path detaches the component. With false, later single adds keep
        // appending to the empty list that remains.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveGameTimerStoppedListener();
        } else {
            ReplaceGameTimerStoppedListener(listeners);
        }
    }

    // Map
    public global::MapComponent map { get { return (global::MapComponent)GetComponent(GameComponentsLookup.Map); } }
    public bool hasMap { get { return HasComponent(GameComponentsLookup.Map); } }

    /// <summary>
    /// Id is an int stored as given, with no range check.
    /// </summary>
    public void AddMap(int newId) {
        var index = GameComponentsLookup.Map;
        var component = (global::MapComponent)CreateComponent(index, typeof(global::MapComponent));
        component.Id = newId;
        AddComponent(index, component);
    }

    /// <summary>
    /// No equality test is made, so replacing with the same Id still fires a replaced event.
    /// </summary>
    public void ReplaceMap(int newId) {
        var index = GameComponentsLookup.Map;
        var component = (global::MapComponent)CreateComponent(index, typeof(global::MapComponent));
        component.Id = newId;
        ReplaceComponent(index, component);
    }

    public void RemoveMap() {
        RemoveComponent(GameComponentsLookup.Map);
    }

    // Obstacle
    public global::ObstacleComponent obstacle { get { return (global::ObstacleComponent)GetComponent(GameComponentsLookup.Obstacle); } }
    public bool hasObstacle { get { return HasComponent(GameComponentsLookup.Obstacle); } }

    /// <summary>
    /// Hp and IsActive are stored without checks. A negative or zero Hp is accepted.
    /// </summary>
    public void AddObstacle(int newHp, bool newIsActive) {
        var index = GameComponentsLookup.Obstacle;
        var component = (global::ObstacleComponent)CreateComponent(index, typeof(global::ObstacleComponent));
        component.Hp = newHp;
        component.IsActive = newIsActive;
        AddComponent(index, component);
    }

    /// <summary>
    /// A hit is typically written as ReplaceObstacle(obstacle.Hp - 1, obstacle.IsActive). From Hp 1
    /// this gives 0, and a further call gives -1, because nothing here clamps the value.
    /// </summary>
    public void ReplaceObstacle(int newHp, bool newIsActive) {
        var index = GameComponentsLookup.Obstacle;
        var component = (global::ObstacleComponent)CreateComponent(index, typeof(global::ObstacleComponent));
        component.Hp = newHp;
        component.IsActive = newIsActive;
        ReplaceComponent(index, component);
    }

    public void RemoveObstacle() {
        RemoveComponent(GameComponentsLookup.Obstacle);
    }

    // OreConverter
    public global::OreConverterComponent oreConverter { get { return (global::OreConverterComponent)GetComponent(GameComponentsLookup.OreConverter); } }
    public bool hasOreConverter { get { return HasComponent(GameComponentsLookup.OreConverter); } }

    /// <summary>
    /// All three parameters share one type, EngNotation, so the compiler cannot catch swapped
    /// arguments. They are assigned in the order written: NotClampedProduction, ProtoProduction,
    /// Production.
    /// </summary>
    public void AddOreConverter(EngNotation newNotClampedProduction, EngNotation newProtoProduction, EngNotation newProduction) {
        var index = GameComponentsLookup.OreConverter;
        var component = (global::OreConverterComponent)CreateComponent(index, typeof(global::OreConverterComponent));
        component.NotClampedProduction = newNotClampedProduction;
        component.ProtoProduction = newProtoProduction;
        component.Production = newProduction;
        AddComponent(index, component);
    }

    /// <summary>
    /// No relation between the three values is computed here. Each is stored exactly as passed.
    /// </summary>
    public void ReplaceOreConverter(EngNotation newNotClampedProduction, EngNotation newProtoProduction, EngNotation newProduction) {
        var index = GameComponentsLookup.OreConverter;
        var component = (global::OreConverterComponent)CreateComponent(index, typeof(global::OreConverterComponent));
        component.NotClampedProduction = newNotClampedProduction;
        component.ProtoProduction = newProtoProduction;
        component.Production = newProduction;
        ReplaceComponent(index, component);
    }

    public void RemoveOreConverter() {
        RemoveComponent(GameComponentsLookup.OreConverter);
    }

    // OreConverterListener
    public global::OreConverterListenerComponent oreConverterListener { get { return (global::OreConverterListenerComponent)GetComponent(GameComponentsLookup.OreConverterListener); } }
    public bool hasOreConverterListener { get { return HasComponent(GameComponentsLookup.OreConverterListener); } }

    /// <summary>
    /// The list reference is stored as is, so a caller that still holds it sees the same entries
    /// this entity holds.
    /// </summary>
    public void AddOreConverterListener(System.Collections.Generic.List<IOreConverterListener> newValue) {
        var index = GameComponentsLookup.OreConverterListener;
        var component = (global::OreConverterListenerComponent)CreateComponent(index, typeof(global::OreConverterListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceOreConverterListener(System.Collections.Generic.List<IOreConverterListener> newValue) {
        var index = GameComponentsLookup.OreConverterListener;
        var component = (global::OreConverterListenerComponent)CreateComponent(index, typeof(global::OreConverterListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveOreConverterListener() {
        RemoveComponent(GameComponentsLookup.OreConverterListener);
    }

    /// <summary>
    /// Calling oreConverterListener.value.Add directly would change the list without any event.
    /// This helper adds the replace call that makes the change observable.
    /// </summary>
    public void AddOreConverterListener(IOreConverterListener value) {
        var listeners = hasOreConverterListener
            ? oreConverterListener.value
            : new System.Collections.Generic.List<IOreConverterListener>();
        listeners.Add(value);
        ReplaceOreConverterListener(listeners);
    }

    /// <summary>
    /// Reads oreConverterListener without a has-test, so this throws on an entity that has no list.
    /// </summary>
    public void RemoveOreConverterListener(IOreConverterListener value, bool removeComponentWhenEmpty = true) {
        var listeners = oreConverterListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveOreConverterListener();
        } else {
            ReplaceOreConverterListener(listeners);
        }
    }

    // Position
    public global::PositionComponent position { get { return (global::PositionComponent)GetComponent(GameComponentsLookup.Position); } }
    public bool hasPosition { get { return HasComponent(GameComponentsLookup.Position); } }

    /// <summary>
    /// Value and StationId are always supplied together.
    /// </summary>
    public void AddPosition(Point newValue, int newStationId) {
        var index = GameComponentsLookup.Position;
        var component = (global::PositionComponent)CreateComponent(index, typeof(global::PositionComponent));
        component.Value = newValue;
        component.StationId = newStationId;
        AddComponent(index, component);
    }

    /// <summary>
    /// To move within the same station, pass the current StationId back, as in
    /// ReplacePosition(newPoint, position.StationId). It is read before the old component is
    /// pooled.
    /// </summary>
    public void ReplacePosition(Point newValue, int newStationId) {
        var index = GameComponentsLookup.Position;
        var component = (global::PositionComponent)CreateComponent(index, typeof(global::PositionComponent));
        component.Value = newValue;
        component.StationId = newStationId;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// This throws if Position is absent.
    /// </summary>
    public void RemovePosition() {
        RemoveComponent(GameComponentsLookup.Position);
    }

    // RefillEvent
    public global::RefillEventComponent refillEvent { get { return (global::RefillEventComponent)GetComponent(GameComponentsLookup.RefillEvent); } }
    public bool hasRefillEvent { get { return HasComponent(GameComponentsLookup.RefillEvent); } }

    /// <summary>
    /// Target is a GameEntity reference. If a previous RefillEvent is still attached, this throws,
    /// and ReplaceRefillEvent overwrites it instead.
    /// </summary>
    public void AddRefillEvent(GameEntity newTarget) {
        var index = GameComponentsLookup.RefillEvent;
        var component = (global::RefillEventComponent)CreateComponent(index, typeof(global::RefillEventComponent));
        component.Target = newTarget;
        AddComponent(index, component);
    }

    public void ReplaceRefillEvent(GameEntity newTarget) {
        var index = GameComponentsLookup.RefillEvent;
        var component = (global::RefillEventComponent)CreateComponent(index, typeof(global::RefillEventComponent));
        component.Target = newTarget;
        ReplaceComponent(index, component);
    }

    public void RemoveRefillEvent() {
        RemoveComponent(GameComponentsLookup.RefillEvent);
    }

    // Refiller
    public global::RefillerComponent refiller { get { return (global::RefillerComponent)GetComponent(GameComponentsLookup.Refiller); } }
    public bool hasRefiller { get { return HasComponent(GameComponentsLookup.Refiller); } }

    /// <summary>
    /// The field is named Position but holds a GameEntity reference, not a Point.
    /// </summary>
    public void AddRefiller(GameEntity newPosition) {
        var index = GameComponentsLookup.Refiller;
        var component = (global::RefillerComponent)CreateComponent(index, typeof(global::RefillerComponent));
        component.Position = newPosition;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace swaps the referenced entity. The previously referenced entity is left untouched.
    /// </summary>
    public void ReplaceRefiller(GameEntity newPosition) {
        var index = GameComponentsLookup.Refiller;
        var component = (global::RefillerComponent)CreateComponent(index, typeof(global::RefillerComponent));
        component.Position = newPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveRefiller() {
        RemoveComponent(GameComponentsLookup.Refiller);
    }

    // Research
    public global::ResearchComponent research { get { return (global::ResearchComponent)GetComponent(GameComponentsLookup.Research); } }
    public bool hasResearch { get { return HasComponent(GameComponentsLookup.Research); } }

    /// <summary>
    /// Id is stored as given. A null or empty string is not rejected here.
    /// </summary>
    public void AddResearch(string newId) {
        var index = GameComponentsLookup.Research;
        var component = (global::ResearchComponent)CreateComponent(index, typeof(global::ResearchComponent));
        component.Id = newId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with the same Id still fires a replaced event, because no comparison is made.
    /// </summary>
    public void ReplaceResearch(string newId) {
        var index = GameComponentsLookup.Research;
        var component = (global::ResearchComponent)CreateComponent(index, typeof(global::ResearchComponent));
        component.Id = newId;
        ReplaceComponent(index, component);
    }

    public void RemoveResearch() {
        RemoveComponent(GameComponentsLookup.Research);
    }

    // SaveGame
    public global::SaveGameComponent saveGame { get { return (global::SaveGameComponent)GetComponent(GameComponentsLookup.SaveGame); } }
    public bool hasSaveGame { get { return HasComponent(GameComponentsLookup.SaveGame); } }

    /// <summary>
    /// The PlayerSave is stored as given, with no null check.
    /// </summary>
    public void AddSaveGame(PlayerSave newSave) {
        var index = GameComponentsLookup.SaveGame;
        var component = (global::SaveGameComponent)CreateComponent(index, typeof(global::SaveGameComponent));
        component.Save = newSave;
        AddComponent(index, component);
    }

    /// <summary>
    /// The old component goes to the pool and keeps its Save reference until that instance is
    /// reused and Save is reassigned.
    /// </summary>
    public void ReplaceSaveGame(PlayerSave newSave) {
        var index = GameComponentsLookup.SaveGame;
        var component = (global::SaveGameComponent)CreateComponent(index, typeof(global::SaveGameComponent));
        component.Save = newSave;
        ReplaceComponent(index, component);
    }

    public void RemoveSaveGame() {
        RemoveComponent(GameComponentsLookup.SaveGame);
    }

    // SellEnergyEvent
    public global::SellEnergyEventComponent sellEnergyEvent { get { return (global::SellEnergyEventComponent)GetComponent(GameComponentsLookup.SellEnergyEvent); } }
    public bool hasSellEnergyEvent { get { return HasComponent(GameComponentsLookup.SellEnergyEvent); } }

    /// <summary>
    /// The EngNotation value is stored as given. If a previous event component is still attached,
    /// this throws.
    /// </summary>
    public void AddSellEnergyEvent(EngNotation newValue) {
        var index = GameComponentsLookup.SellEnergyEvent;
        var component = (global::SellEnergyEventComponent)CreateComponent(index, typeof(global::SellEnergyEventComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSellEnergyEvent(EngNotation newValue) {
        var index = GameComponentsLookup.SellEnergyEvent;
        var component = (global::SellEnergyEventComponent)CreateComponent(index, typeof(global::SellEnergyEventComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSellEnergyEvent() {
        RemoveComponent(GameComponentsLookup.SellEnergyEvent);
    }

    // Ship
    public global::ShipComponent ship { get { return (global::ShipComponent)GetComponent(GameComponentsLookup.Ship); } }
    public bool hasShip { get { return HasComponent(GameComponentsLookup.Ship); } }

    /// <summary>
    /// Production and ConvertersCount are written together. No link between them is enforced here.
    /// </summary>
    public void AddShip(EngNotation newProduction, int newConvertersCount) {
        var index = GameComponentsLookup.Ship;
        var component = (global::ShipComponent)CreateComponent(index, typeof(global::ShipComponent));
        component.Production = newProduction;
        component.ConvertersCount = newConvertersCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// To change only ConvertersCount, pass ship.Production back in, as in
    /// ReplaceShip(ship.Production, ship.ConvertersCount + 1).
    /// </summary>
    public void ReplaceShip(EngNotation newProduction, int newConvertersCount) {
        var index = GameComponentsLookup.Ship;
        var component = (global::ShipComponent)CreateComponent(index, typeof(global::ShipComponent));
        component.Production = newProduction;
        component.ConvertersCount = newConvertersCount;
        ReplaceComponent(index, component);
    }

    public void RemoveShip() {
        RemoveComponent(GameComponentsLookup.Ship);
    }

    // ShipListener
    public global::ShipListenerComponent shipListener { get { return (global::ShipListenerComponent)GetComponent(GameComponentsLookup.ShipListener); } }
    public bool hasShipListener { get { return HasComponent(GameComponentsLookup.ShipListener); } }

    public void AddShipListener(System.Collections.Generic.List<IShipListener> newValue) {
        var index = GameComponentsLookup.ShipListener;
        var component = (global::ShipListenerComponent)CreateComponent(index, typeof(global::ShipListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceShipListener(System.Collections.Generic.List<IShipListener> newValue) {
        var index = GameComponentsLookup.ShipListener;
        var component = (global::ShipListenerComponent)CreateComponent(index, typeof(global::ShipListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveShipListener() {
        RemoveComponent(GameComponentsLookup.ShipListener);
    }

    /// <summary>
    /// The first call creates the ship listener list, and later calls append and raise a replace
    /// each time.
    /// </summary>
    public void AddShipListener(IShipListener value) {
        var listeners = hasShipListener
            ? shipListener.value
            : new System.Collections.Generic.List<IShipListener>();
        listeners.Add(value);
        ReplaceShipListener(listeners);
    }

    /// <summary>
    /// The default argument detaches the component when the list empties. Passing false keeps an
    /// empty list attached.
    /// </summary>
    public void RemoveShipListener(IShipListener value, bool removeComponentWhenEmpty = true) {
        var listeners = shipListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveShipListener();
        } else {
            ReplaceShipListener(listeners);
        }
    }

    // Station
    public global::StationComponent station { get { return (global::StationComponent)GetComponent(GameComponentsLookup.Station); } }
    public bool hasStation { get { return HasComponent(GameComponentsLookup.Station); } }

    /// <summary>
    /// Id and IsPaid are set together on add.
    /// </summary>
    public void AddStation(int newId, bool newIsPaid) {
        var index = GameComponentsLookup.Station;
        var component = (global::StationComponent)CreateComponent(index, typeof(global::StationComponent));
        component.Id = newId;
        component.IsPaid = newIsPaid;
        AddComponent(index, component);
    }

    /// <summary>
    /// To mark a station paid without changing its Id, use ReplaceStation(station.Id, true).
    /// </summary>
    public void ReplaceStation(int newId, bool newIsPaid) {
        var index = GameComponentsLookup.Station;
        var component = (global::StationComponent)CreateComponent(index, typeof(global::StationComponent));
        component.Id = newId;
        component.IsPaid = newIsPaid;
        ReplaceComponent(index, component);
    }

    public void RemoveStation() {
        RemoveComponent(GameComponentsLookup.Station);
    }

    // Timer
    public global::TimerComponent timer { get { return (global::TimerComponent)GetComponent(GameComponentsLookup.Timer); } }
    public bool hasTimer { get { return HasComponent(GameComponentsLookup.Timer); } }

    /// <summary>
    /// Type and ExpiresAt are stored as given. Nothing here compares ExpiresAt with currentTick or
    /// any other value.
    /// </summary>
    public void AddTimer(TimerType newType, int newExpiresAt) {
        var index = GameComponentsLookup.Timer;
        var component = (global::TimerComponent)CreateComponent(index, typeof(global::TimerComponent));
        component.Type = newType;
        component.ExpiresAt = newExpiresAt;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace resets both fields. Extending a timer needs the current Type passed back, as in
    /// ReplaceTimer(timer.Type, newExpiresAt).
    /// </summary>
    public void ReplaceTimer(TimerType newType, int newExpiresAt) {
        var index = GameComponentsLookup.Timer;
        var component = (global::TimerComponent)CreateComponent(index, typeof(global::TimerComponent));
        component.Type = newType;
        component.ExpiresAt = newExpiresAt;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// This throws if no Timer is attached.
    /// </summary>
    public void RemoveTimer() {
        RemoveComponent(GameComponentsLookup.Timer);
    }

    // TimerStopped
    public global::TimerStoppedComponent timerStopped { get { return (global::TimerStoppedComponent)GetComponent(GameComponentsLookup.TimerStopped); } }
    public bool hasTimerStopped { get { return HasComponent(GameComponentsLookup.TimerStopped); } }

    /// <summary>
    /// Only the TimerType is recorded. If the component is still attached from earlier, this
    /// throws.
    /// </summary>
    public void AddTimerStopped(TimerType newType) {
        var index = GameComponentsLookup.TimerStopped;
        var component = (global::TimerStoppedComponent)CreateComponent(index, typeof(global::TimerStoppedComponent));
        component.Type = newType;
        AddComponent(index, component);
    }

    public void ReplaceTimerStopped(TimerType newType) {
        var index = GameComponentsLookup.TimerStopped;
        var component = (global::TimerStoppedComponent)CreateComponent(index, typeof(global::TimerStoppedComponent));
        component.Type = newType;
        ReplaceComponent(index, component);
    }

    public void RemoveTimerStopped() {
        RemoveComponent(GameComponentsLookup.TimerStopped);
    }

    // Tutorial
    public global::TutorialComponent tutorial { get { return (global::TutorialComponent)GetComponent(GameComponentsLookup.Tutorial); } }
    public bool hasTutorial { get { return HasComponent(GameComponentsLookup.Tutorial); } }

    /// <summary>
    /// Stage is an int with no range check here.
    /// </summary>
    public void AddTutorial(int newStage) {
        var index = GameComponentsLookup.Tutorial;
        var component = (global::TutorialComponent)CreateComponent(index, typeof(global::TutorialComponent));
        component.Stage = newStage;
        AddComponent(index, component);
    }

    /// <summary>
    /// Advancing is written as ReplaceTutorial(tutorial.Stage + 1). The sum is computed before the
    /// old component is returned to the pool.
    /// </summary>
    public void ReplaceTutorial(int newStage) {
        var index = GameComponentsLookup.Tutorial;
        var component = (global::TutorialComponent)CreateComponent(index, typeof(global::TutorialComponent));
        component.Stage = newStage;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorial() {
        RemoveComponent(GameComponentsLookup.Tutorial);
    }

    // TutorialListener
    public global::TutorialListenerComponent tutorialListener { get { return (global::TutorialListenerComponent)GetComponent(GameComponentsLookup.TutorialListener); } }
    public bool hasTutorialListener { get { return HasComponent(GameComponentsLookup.TutorialListener); } }

    public void AddTutorialListener(System.Collections.Generic.List<ITutorialListener> newValue) {
        var index = GameComponentsLookup.TutorialListener;
        var component = (global::TutorialListenerComponent)CreateComponent(index, typeof(global::TutorialListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTutorialListener(System.Collections.Generic.List<ITutorialListener> newValue) {
        var index = GameComponentsLookup.TutorialListener;
        var component = (global::TutorialListenerComponent)CreateComponent(index, typeof(global::TutorialListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTutorialListener() {
        RemoveComponent(GameComponentsLookup.TutorialListener);
    }

    /// <summary>
    /// The first call creates the list and attaches the component. Later calls append to that same
    /// list and re-announce it.
    /// </summary>
    public void AddTutorialListener(ITutorialListener value) {
        var listeners = hasTutorialListener
            ? tutorialListener.value
            : new System.Collections.Generic.List<ITutorialListener>();
        listeners.Add(value);
        ReplaceTutorialListener(listeners);
    }

    /// <summary>
    /// A full cycle with one listener A and default arguments runs as follows. Adding A attaches
    /// [A]. Removing A empties the list and detaches the component. Adding A again starts a fresh
    /// list.
    /// </summary>
    public void RemoveTutorialListener(ITutorialListener value, bool removeComponentWhenEmpty = true) {
        var listeners = tutorialListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveTutorialListener();
        } else {
            ReplaceTutorialListener(listeners);
        }
    }

    // Upgrade
    public global::UpgradeComponent upgrade { get { return (global::UpgradeComponent)GetComponent(GameComponentsLookup.Upgrade); } }
    public bool hasUpgrade { get { return HasComponent(GameComponentsLookup.Upgrade); } }

    /// <summary>
    /// Id and Level are stored together, with no range check on Level.
    /// </summary>
    public void AddUpgrade(string newId, int newLevel) {
        var index = GameComponentsLookup.Upgrade;
        var component = (global::UpgradeComponent)CreateComponent(index, typeof(global::UpgradeComponent));
        component.Id = newId;
        component.Level = newLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Raising a level is written as ReplaceUpgrade(upgrade.Id, upgrade.Level + 1). A replaced
    /// event fires even if the values are unchanged.
    /// </summary>
    public void ReplaceUpgrade(string newId, int newLevel) {
        var index = GameComponentsLookup.Upgrade;
        var component = (global::UpgradeComponent)CreateComponent(index, typeof(global::UpgradeComponent));
        component.Id = newId;
        component.Level = newLevel;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// This throws if Upgrade is absent.
    /// </summary>
    public void RemoveUpgrade() {
        RemoveComponent(GameComponentsLookup.Upgrade);
    }
}
