/// <summary>
/// Map editing state: draw or erase by tool size, cell lock checks, build cancel or approve, marker
/// placement checks.
/// </summary>
public interface IMapDrawState
{
    void Draw(int currentToolSize, Point point);
    void Erase(int currentToolSize, Point point);
    bool IsCellLocked(Point pos);
    void OnCancelBuildClick();
    void OnApproveBuildClick();
    bool CanAddMarker(Point point);
}
