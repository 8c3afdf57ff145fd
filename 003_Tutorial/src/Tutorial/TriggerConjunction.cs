/*
 * One AND-group of tutorial conditions, filled by serialization as one list per kind of condition.
 * Init flattens every non-null list into a single list of conditions in a fixed order, and
 * GetTriggers hands that list to the tutor, which listens to each condition and counts the group
 * as holding only when every condition's check differs from its negation flag.
 */
using System;
using System.Collections.Generic;

namespace Tutorial {
    [Serializable]
    public class TriggerConjunction {
        #region Build

        /// <summary>
        /// Like the other lists, may be null or empty in the asset; either way it adds nothing to
        /// the flattened list.
        /// </summary>
        public List<BuildCondition>         build;

        #endregion

        #region Upgrade

        public List<UpgradeCondition>       upgrade;

        #endregion

        #region Research

        public List<ResearchCondition>      research;

        #endregion

        #region Building Cost

        public List<BuildingCostCondition> buildingCost;

        #endregion

        #region Upgrade Cost

        public List<UpgradeCostCondition> upgradeCost;

        #endregion

        #region Research Cost

        public List<ResearchCostCondition> researchCost;

        #endregion

        #region Energy Sold

        public List<EnergySoldInGameCondition> energySold;

        #endregion

        #region Engineers Sent

        public List<EngineersSentInGameCondition> engineersSent;

        #endregion

        #region Obstacle Destroyed

        public List<ObstacleDestroyedInGameCondition> obstacleDestroyed;

        #endregion

        #region Not Enough Space

        public List<NotEnoughSpaceCondition> notEnoughSpace;

        #endregion

        #region Has Obstacles

        public List<HasObstaclesCondition> hasObstacles;

        #endregion

        #region Player Has Tools

        public List<PlayerHasToolsCondition> hasTools;

        #endregion

        #region Refill Ship

        public List<RefillShipInGameCondition> refillShip;

        #endregion

        #region Buy Station

        public List<BuyStationCondition> buyStation;

        #endregion

        #region Tutorial Stage

        public List<TutorialStageCondition> tutorialStage;

        #endregion

        #region Private

        /// <summary>
        /// Null until Init runs; the tutor treats a null or empty list as a group that never holds.
        /// </summary>
        private List<Condition>             _triggers;

        #endregion


        /// <summary>
        /// The order of the sections below is the order the tutor checks conditions in, and it
        /// stops at the first that fails, so later kinds are then not checked.
        /// </summary>
        public void Init() {
            // A new list on each call, so if the same conjunction is initialised twice its list is
            // rebuilt without duplicates.
            _triggers = new List<Condition>();

            #region Build

            // The null check matters because AddRange throws on null; the count check only skips
            // empty lists.
            if (build != null && build.Count > 0)
                _triggers.AddRange(build);

            #endregion

            #region Upgrade

            if (upgrade != null && upgrade.Count > 0)
                _triggers.AddRange(upgrade);

            #endregion

            #region Research

            if (research != null && research.Count > 0)
                _triggers.AddRange(research);

            #endregion

            #region Building Cost

            if (buildingCost != null && buildingCost.Count > 0)
                _triggers.AddRange(buildingCost);
            
            #endregion

            #region Upgrade Cost

            if (upgradeCost != null && upgradeCost.Count > 0)
                _triggers.AddRange(upgradeCost);

            #endregion

            #region Research Cost

            if (researchCost != null && researchCost.Count > 0)
                _triggers.AddRange(researchCost);

            #endregion

            #region Energy Sold

            if (energySold != null && energySold.Count > 0)
                _triggers.AddRange(energySold);

            #endregion

            #region Engineers Sent

            if (engineersSent != null && engineersSent.Count > 0)
                _triggers.AddRange(engineersSent);
            
            #endregion

            #region Obstacle Destroyed

            if (obstacleDestroyed != null && obstacleDestroyed.Count > 0)
                _triggers.AddRange(obstacleDestroyed);

            #endregion

            #region Not Enough Space

            if (notEnoughSpace != null && notEnoughSpace.Count > 0)
                _triggers.AddRange(notEnoughSpace);

            #endregion

            #region Has Obstacles

            if (hasObstacles != null && hasObstacles.Count > 0)
                _triggers.AddRange(hasObstacles);

            #endregion

            #region Player Has Tools

            if (hasTools != null && hasTools.Count > 0)
                _triggers.AddRange(hasTools);

            #endregion

            #region Refill Ship

            if (refillShip != null && refillShip.Count > 0)
                _triggers.AddRange(refillShip);

            #endregion

            #region Buy Station

            if (buyStation != null && buyStation.Count > 0)
                _triggers.AddRange(buyStation);

            #endregion

            #region Tutorial Stage

            // Tutorial stage conditions are added last, so they are checked only after every other
            // kind held.
            if (tutorialStage != null && tutorialStage.Count > 0)
                _triggers.AddRange(tutorialStage);

            #endregion
        }

        /// <summary>
        /// Returns the list itself, not a copy; the tutor copies its items into its own listening
        /// list.
        /// </summary>
        public List<Condition> GetTriggers() {
            return _triggers;
        }
    }
}
