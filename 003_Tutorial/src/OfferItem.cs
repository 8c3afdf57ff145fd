/// <summary>
/// Offer entry: product ID, duration text, EngNotation reward and a science flag.
/// </summary>
public class OfferItem {
    public bool science;
    public string productID;
    public string durationText;
    public EngNotation reward;
}
