/// <summary>The links the map's views keep on the world's entities.</summary>
public sealed partial class GameEntity
{
    /// <summary>The engineers' building whose astronaut has been sent to this obstacle.</summary>
    public EngineerBuildingView engineerListener { get; private set; }

    public bool hasEngineerListener => engineerListener != null;

    public void SubscribeEngineerListener(EngineerBuildingView view)
    {
        engineerListener = view;
    }

    public void UnsubscribeEngineerListener(EngineerBuildingView view)
    {
        if (engineerListener == view)
            engineerListener = null;
    }

    public void RemoveEngineerListener(EngineerBuildingView view)
    {
        UnsubscribeEngineerListener(view);
    }

    /// <summary>Lets a building's view follow the building's activity, ship and ore-converter events.</summary>
    public void Subscribe(BuildingViewProxy view)
    {
        AddActiveListener(view);
        AddShipListener(view);
        AddOreConverterListener(view);
    }

    public void Unsubscribe(BuildingViewProxy view)
    {
        if (!isEnabled)
            return;
        if (hasActiveListener)
            RemoveActiveListener(view);
        if (hasShipListener)
            RemoveShipListener(view);
        if (hasOreConverterListener)
            RemoveOreConverterListener(view);
    }
}
