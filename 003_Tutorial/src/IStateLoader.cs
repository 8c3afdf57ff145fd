/// <summary>
/// Single StateLoaded callback for implementers to be told of a loaded state.
/// </summary>
public interface IStateLoader
{
    void StateLoaded();
}
