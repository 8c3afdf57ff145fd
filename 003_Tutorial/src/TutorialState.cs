/// <summary>The state that the tutorial runs in: it holds the tutor of the map being played.</summary>
public class TutorialState : GameState
{
    public Tutorial.Tutor tutor { get; private set; }

    /// <summary>Runs the tutorial in the world of the given contexts, from the stage they hold.</summary>
    public void Start(Contexts contexts)
    {
        tutor = new Tutorial.Tutor();
        tutor.Start(contexts);
    }

    public void Stop()
    {
        tutor?.Deinit();
        tutor = null;
    }
}
