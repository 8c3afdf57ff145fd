using UnityEngine;
using UnityEngine.SceneManagement;

public class BusState : GameState<BusUI>
{
    public GameState current;
    public bool showAdsOnExit;

    protected override void OnEntered()
    {
        GUI.Show();
    }

    public override void Pause()
    {
        GUI.Hide();
    }

    public override void Resume()
    {
        showAdsOnExit = false;
        GUI.Show();
        if (Tutorial.Instance.Tutorial.tutorialMap.Tutorial.GetType(StaticDatabase.Instance) ==
            Tutorial.TutorialType.Resume && Tutorial.Instance.GetState() == Tutorial.TutorialState.InProgress)
        {
            Tutorial.Instance.UpdateState(Tutorial.TutorialState.InProgress);
            return;
        }
    }

    private bool tryShowRateUs()
    {
        bool result = RateUsPopup.TryShowRateUs(() =>
        {
            showAdsOnExit = true;
            Exit();
        });
        
        if (result)
        {
            capGUI();
        }
        return result;
    }
    public override void Exit()
    {
        if (!showAdsOnExit && tryShowRateUs()) return;
        showAdsOnExit = false;
        GameHandler.Instance.TryShowGameEndAd();
        pushState(GameStates.Map);
        SaveManager.Instance.SaveOnNextFrame();
    }
}
