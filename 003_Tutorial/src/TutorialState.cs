/// <summary>The state that the tutorial runs in: it holds the tutor of the map being played.</summary>
public class TutorialState : GameState, ITutorialListener
{
    public Tutorial.Tutor tutor { get; private set; }
    private Contexts _contexts;

    /// <summary>
    /// Runs the tutorial in the world of the given contexts, from the stage they hold; the tutor and the
    /// analytics hear of each stage reached through the Tutorial component's listeners.
    /// </summary>
    public void Start(Contexts contexts)
    {
        _contexts = contexts;
        tutor = new Tutorial.Tutor();
        if (contexts.game.hasTutorial)
        {
            TutorialAnalyticsTracker.instance.Init(contexts.game.tutorial.stage);
            contexts.game.tutorialEntity.AddTutorialListener(this);
            contexts.game.tutorialEntity.AddTutorialListener(TutorialAnalyticsTracker.instance);
        }
        tutor.Start(contexts);
    }

    public void Stop()
    {
        var game = _contexts?.game;
        if (game != null && game.hasTutorial && game.tutorialEntity.hasTutorialListener)
            game.tutorialEntity.RemoveTutorialListener();
        _contexts = null;
        tutor?.Deinit();
        tutor = null;
    }

    /// <summary>A stage reached: the tutor goes on from it when it was set from outside.</summary>
    public void OnTutorial(GameEntity entity, int stage)
    {
        tutor?.OnTutorial(entity, stage);
    }
}
