using System.Collections.Generic;

/// <summary>
/// The player's tutorial progress as parameters of analytics events: the tutorial stage reached so far
/// (game.tutorial.stage), empty while no tutorial has started. As a listener of the Tutorial component it
/// reports each stage reached to the analytics: the first stage starts the tutorial, each stage is a step,
/// and the stage past the last one completes it.
/// </summary>
public class TutorialAnalyticsTracker : ITutorialListener
{
    public static readonly TutorialAnalyticsTracker instance = new TutorialAnalyticsTracker();

    private int _stage;

    public IDictionary<string, object> getAllFinished()
    {
        var finished = new Dictionary<string, object>();
        var game = FSM.instance != null ? FSM.instance.contexts?.game : null;
        if (game != null && game.hasTutorial)
            finished["tutorial_stage"] = game.tutorial.stage;

        return finished;
    }

    /// <summary>The stage the game starts with: it was reported when it was reached.</summary>
    public void Init(int stage)
    {
        _stage = stage;
    }

    public void OnTutorial(GameEntity entity, int stage)
    {
        if (stage == _stage)
            return;
        _stage = stage;
        var data = FSM.instance != null ? FSM.instance.database.tutorial : null;
        var reached = data != null ? data.FindStage(stage) : null;
        if (reached != null && stage == 0)
            Analytics.TutorialStart(reached.description);
        if (reached != null)
            Analytics.TutorialStep(stage, reached.description);
        else if (data != null && data.data != null && stage >= data.data.array.Length)
            Analytics.TutorialComplete("tutorial");
    }
}
