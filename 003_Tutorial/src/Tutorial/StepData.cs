using Tutorial;
using UnityEngine;
using System;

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

        public override string ToString() => "Type: " + type.ToString();

        public Step GetValue()
        {
            switch (type)
            {
                case TutorialStepType.WINDOW:
                    return window;

                case TutorialStepType.BUILD:
                    return build;

                case TutorialStepType.RESEARCH:
                    return research;

                case TutorialStepType.SEND_ENGINEERS:
                    return sendEngineers;

                case TutorialStepType.DESTROY_OBSTACLE:
                    return destroyObstacle;

                case TutorialStepType.REFILL_SHIP:
                    return refillShip;

                case TutorialStepType.BUY_STATION:
                    return buyStation;
            }
            return null;
        }
    }

    [Serializable]
    public class BuildStep : Step, IAnyBuildingListener
    {
        public string building;
        private GameEntity _listener;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
        }

        public override void End(Contexts contexts)
        {
        }

        public void OnAnyBuilding(GameEntity entity, string id, BuildingType type)
        {
        }
    }

    [Serializable]
    public class BuyStationStep : Step, IAnyStationListener
    {
        private GameEntity _gameListener;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
        }

        public override void End(Contexts contexts)
        {
        }

        public void OnAnyStation(GameEntity entity, int id, bool isPaid)
        {
        }
    }

    [Serializable]
    public class DestroyObstacleStep : Step, IAnyObstacleListener, IAnyPlayerInventoryListener
    {
        private GameEntity _gameListener;
        private EconomicEntity _economicListener;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
        }

        public override void End(Contexts contexts)
        {
        }

        public void OnAnyObstacle(GameEntity entity, int hp, bool isActive)
        {
        }

        public void OnAnyPlayerInventory(EconomicEntity entity, int forestTools, System.Collections.Generic.List<SkinType> boughtSkins, bool allObstaclesRemoved)
        {
        }
    }

    [Serializable]
    public class RefillShipStep : Step, IAnyActiveListener
    {
        private GameEntity _gameListener;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
        }

        public override void End(Contexts contexts)
        {
        }

        public void OnAnyActive(GameEntity entity, bool value)
        {
            if (!value)
                return;

            _currentValue = 1;
        }
    }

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
        }

        public override void End(Contexts contexts)
        {
        }

        public void OnAnyResearch(GameEntity entity, string id)
        {
        }
    }

    [Serializable]
    public class SellEnergyStep : Step, IAnySellEnergyEventListener
    {
        private GameEntity _listener;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
        }

        public override void End(Contexts contexts)
        {
        }

        public void OnAnySellEnergyEvent(GameEntity entity, EngNotation value)
        {
        }
    }

    [Serializable]
    public class SendEngineersStep : Step, IAnyEngineerSentEventListener
    {
        private GameEntity _gameListener;

        public override void Start(Contexts contexts, IStepTutor tutor)
        {
        }

        public override void End(Contexts contexts)
        {
        }

        public void OnAnyEngineerSentEvent(GameEntity entity, GameEntity obstacle, bool forward)
        {
        }
    }
}
