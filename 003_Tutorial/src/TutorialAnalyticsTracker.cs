using System.Collections.Generic;

/// <summary>
/// The player's tutorial progress as parameters of analytics events: the tutorial stage reached so far
/// (game.tutorial.stage), empty while no tutorial has started.
/// </summary>
public class TutorialAnalyticsTracker
{
    public static readonly TutorialAnalyticsTracker instance = new TutorialAnalyticsTracker();

    public IDictionary<string, object> getAllFinished()
    {
        var finished = new Dictionary<string, object>();
        var game = FSM.instance != null ? FSM.instance.contexts?.game : null;
        if (game != null && game.hasTutorial)
            finished["tutorial_stage"] = game.tutorial.stage;

        return finished;
    }
}
