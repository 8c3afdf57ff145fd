/// <summary>
/// Eight cell fill shapes; Empty, the first, is the zero default.
/// </summary>
public enum CellFilling
{
    Empty,
    Full,
    InnerCorner,
    OuterCorner,
    HorizontalLine,
    HorizontalLineCorner,
    VerticalLine,
    VerticalLineCorner,
}
