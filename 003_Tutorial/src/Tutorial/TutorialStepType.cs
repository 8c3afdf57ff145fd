/*
 * The kinds of tutorial step: a window, or one of eight game actions.
 */
namespace Tutorial
{
    public enum TutorialStepType
    {
        Window, SellEnergy, Build, Upgrade, Research, SendEngineer, DestroyObstacle, RefillShip, BuyStation
    }
}
