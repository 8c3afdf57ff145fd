/*
 * Keeps singleton components on the game context, one entity per component: ascension, current
 * tick, engineers, map, tutorial and the super-ship-active flag. For each valued component there
 * is an entity getter, a value getter, a has-check, a Set that creates the entity, a Replace that
 * updates or creates it, and a Remove that destroys it. The entity getter finds the component's
 * group through GameMatcher and takes its single entity. The has-check is the only guard, so value
 * getters and Remove assume the entity exists.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class GameContext : Context<GameEntity> {

    /// <summary>
    /// GetSingleEntity yields null when no entity carries the component and throws if more than one
    /// does, so the one-entity rule is checked on every read.
    /// </summary>
    public GameEntity ascensionEntity { get { return GetGroup(GameMatcher.Ascension).GetSingleEntity(); } }
    /// <summary>
    /// Reads through ascensionEntity, so with no such entity this dereferences null; check
    /// hasAscension first.
    /// </summary>
    public AscensionComponent ascension { get { return ascensionEntity.ascension; } }
    public bool hasAscension { get { return ascensionEntity != null; } }

    public GameEntity SetAscension(int newValue) {
        if(hasAscension) {
            // A second Set would put two entities in the group and make later GetSingleEntity
            // reads throw, so it is refused here.
            throw new EntitasException("Could not set Ascension!\n" + this + " already has an entity with AscensionComponent!",
                "You should check if the context already has a ascensionEntity before setting it or use context.ReplaceAscension().");
        }
        var entity = CreateEntity();
        entity.AddAscension(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert: with no entity it goes through SetAscension, otherwise the component on the existing
    /// entity is replaced, e.g. ReplaceAscension(3) called twice leaves one entity holding 3.
    /// </summary>
    public void ReplaceAscension(int newValue) {
        var entity = ascensionEntity;
        if(entity == null) {
            entity = SetAscension(newValue);
        } else {
            entity.ReplaceAscension(newValue);
        }
    }

    public void RemoveAscension() {
        // Destroys the whole entity rather than only the component, so anything else on it is
        // lost; with no entity this dereferences null.
        ascensionEntity.Destroy();
    }

    public GameEntity currentTickEntity { get { return GetGroup(GameMatcher.CurrentTick).GetSingleEntity(); } }
    public CurrentTickComponent currentTick { get { return currentTickEntity.currentTick; } }
    public bool hasCurrentTick { get { return currentTickEntity != null; } }

    public GameEntity SetCurrentTick(int newValue) {
        if(hasCurrentTick) {
            throw new EntitasException("Could not set CurrentTick!\n" + this + " already has an entity with CurrentTickComponent!",
                "You should check if the context already has a currentTickEntity before setting it or use context.ReplaceCurrentTick().");
        }
        var entity = CreateEntity();
        entity.AddCurrentTick(newValue);
        return entity;
    }

    public void ReplaceCurrentTick(int newValue) {
        var entity = currentTickEntity;
        if(entity == null) {
            entity = SetCurrentTick(newValue);
        } else {
            entity.ReplaceCurrentTick(newValue);
        }
    }

    public void RemoveCurrentTick() {
        currentTickEntity.Destroy();
    }

    public GameEntity engineersEntity { get { return GetGroup(GameMatcher.Engineers).GetSingleEntity(); } }
    public EngineersComponent engineers { get { return engineersEntity.engineers; } }
    public bool hasEngineers { get { return engineersEntity != null; } }

    /// <summary>
    /// Both counts live on one component, so Set and Replace always write them as a pair.
    /// </summary>
    public GameEntity SetEngineers(int newFree, int newMaxFree) {
        if(hasEngineers) {
            throw new EntitasException("Could not set Engineers!\n" + this + " already has an entity with EngineersComponent!",
                "You should check if the context already has a engineersEntity before setting it or use context.ReplaceEngineers().");
        }
        var entity = CreateEntity();
        entity.AddEngineers(newFree, newMaxFree);
        return entity;
    }

    public void ReplaceEngineers(int newFree, int newMaxFree) {
        var entity = engineersEntity;
        if(entity == null) {
            entity = SetEngineers(newFree, newMaxFree);
        } else {
            entity.ReplaceEngineers(newFree, newMaxFree);
        }
    }

    public void RemoveEngineers() {
        engineersEntity.Destroy();
    }

    public GameEntity mapEntity { get { return GetGroup(GameMatcher.Map).GetSingleEntity(); } }
    public MapComponent map { get { return mapEntity.map; } }
    public bool hasMap { get { return mapEntity != null; } }

    public GameEntity SetMap(int newId) {
        if(hasMap) {
            throw new EntitasException("Could not set Map!\n" + this + " already has an entity with MapComponent!",
                "You should check if the context already has a mapEntity before setting it or use context.ReplaceMap().");
        }
        var entity = CreateEntity();
        entity.AddMap(newId);
        return entity;
    }

    public void ReplaceMap(int newId) {
        var entity = mapEntity;
        if(entity == null) {
            entity = SetMap(newId);
        } else {
            entity.ReplaceMap(newId);
        }
    }

    public void RemoveMap() {
        mapEntity.Destroy();
    }

    public GameEntity superShipActiveEntity { get { return GetGroup(GameMatcher.SuperShipActive).GetSingleEntity(); } }

    /// <summary>
    /// A flag component carries no value, so whether the entity exists is the whole state.
    /// </summary>
    public bool isSuperShipActive {
        get { return superShipActiveEntity != null; }
        set {
            var entity = superShipActiveEntity;
            // Acts only when the requested value differs from the current state: setting true
            // twice creates one entity, and setting false with none present does nothing.
            if(value != (entity != null)) {
                if(value) {
                    CreateEntity().isSuperShipActive = true;
                } else {
                    // Clears the flag by destroying the entity, along with anything else attached
                    // to it.
                    entity.Destroy();
                }
            }
        }
    }

    public GameEntity tutorialEntity { get { return GetGroup(GameMatcher.Tutorial).GetSingleEntity(); } }
    public TutorialComponent tutorial { get { return tutorialEntity.tutorial; } }
    public bool hasTutorial { get { return tutorialEntity != null; } }

    public GameEntity SetTutorial(int newStage) {
        if(hasTutorial) {
            throw new EntitasException("Could not set Tutorial!\n" + this + " already has an entity with TutorialComponent!",
                "You should check if the context already has a tutorialEntity before setting it or use context.ReplaceTutorial().");
        }
        var entity = CreateEntity();
        entity.AddTutorial(newStage);
        return entity;
    }

    public void ReplaceTutorial(int newStage) {
        var entity = tutorialEntity;
        if(entity == null) {
            entity = SetTutorial(newStage);
        } else {
            entity.ReplaceTutorial(newStage);
        }
    }

    /// <summary>
    /// Like the other Remove methods this destroys the entity, so hasTutorial reads false
    /// afterwards.
    /// </summary>
    public void RemoveTutorial() {
        tutorialEntity.Destroy();
    }
}
