/*
 * Holds one tutorial step as serialized data: a type tag, a caption key, and one field per step
 * kind, of which GetValue returns the one the tag selects. Each step class here follows the same
 * cycle. Start calls Init with the tutor and creates an entity carrying an "any" listener for the
 * event the step waits for. The callback calls Done when the event matches. End destroys the
 * listener entity and nulls the field, which the callbacks test so that late events are dropped.
 * Show passes the image, caption, window key and any target to the matching tutorial-state setter.
 */
using Tutorial;
using Entitas;
using UnityEngine;
using System;
using System.Linq;

namespace Tutorial
{
    [Serializable]
    public class StepData
    {
        public string captionKey;
        public TutorialStepType type;
        public ShowWindowStep window;
        public SellEnergyStep sellEnergy;
        public BuildStep build;
        public UpgradeStep upgrade;
        public ResearchStep research;
        public SendEngineersStep sendEngineers;
        public DestroyObstacleStep destroyObstacle;
        public RefillShipStep refillShip;
        public BuyStationStep buyStation;

        /// <summary>
        /// The log label shows only the type, not the caption or target.
        /// </summary>
        public override string ToString() => "Type: " + type.ToString();

        public Step GetValue()
        {
            // A type with no case here yields null. The fields of the other kinds stay serialized
            // but unused.
            switch (type)
            {
                case TutorialStepType.Window:
                    return window;

                case TutorialStepType.Build:
                    return build;

                case TutorialStepType.Research:
                    return research;

                case TutorialStepType.SendEngineer:
                    return sendEngineers;

                case TutorialStepType.DestroyObstacle:
                    return destroyObstacle;

                case TutorialStepType.RefillShip:
                    return refillShip;

                case TutorialStepType.BuyStation:
                    return buyStation;

                case TutorialStepType.SellEnergy:
                    return sellEnergy;

                case TutorialStepType.Upgrade:
                    return upgrade;
            }
            return null;
        }
    }

    /// <summary>
    /// Finishes when a building event names the building id in building.
    /// </summary>
    [Serializable]
    public class BuildStep : Step, IAnyBuildingListener
    {
        public string building;
        private GameEntity _listener;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
            Init(tutor);
            _listener = contexts.game.CreateEntity();
            _listener.AddAnyBuildingListener(this);
        }

        public override void End(Contexts contexts)
        {
            _listener?.Destroy();
            _listener = null;
        }

        public void OnAnyBuilding(GameEntity entity, string id, BuildingType type)
        {
            // The building type in the event is ignored; only the id is compared.
            if (_listener != null && id == building)
                Done();
        }

        public override void Show(ITutorialState state, string captionKey, bool show)
        {
            // With no tutorial state, nothing is shown.
            state?.SetTutorialBuild(image, captionKey, windowKey, building, show);
        }
    }

    /// <summary>
    /// Finishes when a station becomes paid that was not paid when the step started.
    /// </summary>
    [Serializable]
    public class BuyStationStep : Step, IAnyStationListener
    {
        private GameEntity _gameListener;
        private int[] _paidBefore;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
            Init(tutor);
            // Records the ids of the stations already paid at Start, so their events do not count.
            _paidBefore = contexts.game.GetEntities(GameMatcher.Station).Where(s => s.station.isPaid).Select(s => s.station.id).ToArray();
            _gameListener = contexts.game.CreateEntity();
            _gameListener.AddAnyStationListener(this);
        }

        public override void End(Contexts contexts)
        {
            _gameListener?.Destroy();
            _gameListener = null;
        }

        /// <summary>The player bought a station; those paid before the step began (the home station's event at load) do not count.</summary>
        public void OnAnyStation(GameEntity entity, int id, bool isPaid)
        {
            // Example: with stations 1 and 2 paid at Start, a paid event for 2 is ignored, while
            // one for 3 calls Done.
            if (_gameListener != null && isPaid && !_paidBefore.Contains(id))
                Done();
        }

        public override void Show(ITutorialState state, string captionKey, bool show)
        {
            state?.SetTutorialBuyStation(image, captionKey, windowKey, show);
        }
    }

    /// <summary>
    /// Listens in both the game and the economic contexts, and either route can finish the step.
    /// </summary>
    [Serializable]
    public class DestroyObstacleStep : Step, IAnyObstacleListener, IAnyPlayerInventoryListener
    {
        private GameEntity _gameListener;
        private EconomicEntity _economicListener;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
            Init(tutor);
            _gameListener = contexts.game.CreateEntity();
            _gameListener.AddAnyObstacleListener(this);
            _economicListener = contexts.economic.CreateEntity();
            _economicListener.AddAnyPlayerInventoryListener(this);
        }

        public override void End(Contexts contexts)
        {
            _gameListener?.Destroy();
            _gameListener = null;
            // Both listener entities are destroyed so that neither route can call Done after End.
            _economicListener?.Destroy();
            _economicListener = null;
        }

        /// <summary>
        /// An obstacle that turns inactive with no hit points left has been removed (one on a station not
        /// bought yet is inactive too, with its hit points).
        /// </summary>
        public void OnAnyObstacle(GameEntity entity, int hp, bool isActive)
        {
            // Example: an obstacle reported with isActive false and hp 0 finishes the step; one
            // with hp 3 does not.
            if (_gameListener != null && !isActive && hp <= 0)
                Done();
        }

        public void OnAnyPlayerInventory(EconomicEntity entity, int forestTools, System.Collections.Generic.List<SkinType> boughtSkins, bool allObstaclesRemoved)
        {
            // The inventory flag for all obstacles removed finishes the step even without an
            // obstacle event.
            if (_economicListener != null && allObstaclesRemoved)
                Done();
        }

        public override void Show(ITutorialState state, string captionKey, bool show)
        {
            state?.SetTutorialDestroyObstacle(image, captionKey, windowKey, show);
        }
    }

    [Serializable]
    public class RefillShipStep : Step, IAnyActiveListener
    {
        private GameEntity _gameListener;
        private int _currentValue;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
            Init(tutor);
            _currentValue = 0;
            _gameListener = contexts.game.CreateEntity();
            _gameListener.AddAnyActiveListener(this);
        }

        public override void End(Contexts contexts)
        {
            _gameListener?.Destroy();
            _gameListener = null;
        }

        /// <summary>
        /// A ship that stops is pointed at; the step is done when a ship is refilled.
        /// </summary>
        public void OnAnyActive(GameEntity entity, bool value)
        {
            // This runs before the early return, so every ship that stops re-points the hint on
            // the shared TutorialScreen, with a null caption key.
            if (!value && _gameListener != null && entity.hasShip)
                Show(TutorialScreen, null, true);
            if (!value)
                return;
            // An activation counts only for a ship that a refill event still names, so a ship that
            // is active from the start does not finish the step.
            if (_gameListener == null || !entity.hasShip || !RefillShipInGameCondition.IsRefill(entity))
                return;

            _currentValue = 1;
            Done();
        }

        public override void Show(ITutorialState state, string captionKey, bool show)
        {
            state?.SetTutorialRefillShip(image, captionKey, windowKey, show);
        }
    }

    /// <summary>
    /// Finishes when a research event reports the id in research.
    /// </summary>
    [Serializable]
    public class ResearchStep : Step, IAnyResearchListener
    {
        public string research;
        private GameEntity _listener;

        private string GetId()
        {
            return research;
        }

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
            Init(tutor);
            _listener = contexts.game.CreateEntity();
            _listener.AddAnyResearchListener(this);
        }

        public override void End(Contexts contexts)
        {
            _listener?.Destroy();
            _listener = null;
        }

        public void OnAnyResearch(GameEntity entity, string id)
        {
            if (_listener != null && id == GetId())
                Done();
        }

        public override void Show(ITutorialState state, string captionKey, bool show)
        {
            state?.SetTutorialResearch(image, captionKey, windowKey, research, show);
        }
    }

    /// <summary>
    /// Finishes on the first energy sale reported with a value above zero.
    /// </summary>
    [Serializable]
    public class SellEnergyStep : Step, IAnySellEnergyEventListener
    {
        private GameEntity _listener;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
            Init(tutor);
            _listener = contexts.game.CreateEntity();
            _listener.AddAnySellEnergyEventListener(this);
        }

        public override void End(Contexts contexts)
        {
            _listener?.Destroy();
            _listener = null;
        }

        public void OnAnySellEnergyEvent(GameEntity entity, EngNotation value)
        {
            // A sale reported at zero or below does not finish the step.
            if (_listener != null && value > EngNotation.zero)
                Done();
        }

        public override void Show(ITutorialState state, string captionKey, bool show)
        {
            state?.SetTutorialSellEnergy(image, captionKey, windowKey, show);
        }
    }

    /// <summary>
    /// Finishes on any engineer-sent event while the step runs.
    /// </summary>
    [Serializable]
    public class SendEngineersStep : Step, IAnyEngineerSentEventListener
    {
        private GameEntity _gameListener;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
            Init(tutor);
            _gameListener = contexts.game.CreateEntity();
            _gameListener.AddAnyEngineerSentEventListener(this);
        }

        public override void End(Contexts contexts)
        {
            _gameListener?.Destroy();
            _gameListener = null;
        }

        public void OnAnyEngineerSentEvent(GameEntity entity, GameEntity obstacle, bool forward)
        {
            // The target obstacle and the forward flag are not checked, so any dispatch counts.
            if (_gameListener != null)
                Done();
        }

        public override void Show(ITutorialState state, string captionKey, bool show)
        {
            state?.SetTutorialSendEngineer(image, captionKey, windowKey, show);
        }
    }
}
