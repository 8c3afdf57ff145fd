/// <summary>
/// Four states of a bus item; Active, the first, is the zero default.
/// </summary>
public enum BusItemState
{
    Active,
    NotEnoughResources,
    NotAvailable,
    MaxLevel,
}
