/*
 * The start screen's window: its buttons forward profile actions to StartupState, push the map,
 * station and level editors, start loading the game, clear the save and test ads. Show looks up
 * the state, prints the app version, shows the buttons and registers the window as an ads
 * listener. Hide unregisters it, so listener callbacks arrive only while the window is shown.
 * SetCurrentProfile keeps the names it was given in options, and OnChangeProfileClick indexes that
 * list by dropdown position.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartupWindow : MonoBehaviour, IAdsRewardedListener
{
    public Camera camera;
    public GameObject buttons;
    public GameObject loader;
    public Button showVideoButton;
    public Button showRewardVideoButton;
    public TMP_Dropdown dropdown;
    public TMP_InputField input;
    public TMP_Text version;
    public LanguageItem languageItemPrefab;
    private StartupState state;
    private List<string> options;
    /// <summary>
    /// Placement ids passed to the Ads calls below; myBannerId only appears in a log message.
    /// </summary>
    private string videoId = "video";
    private string rewardVideoId = "rewardedVideo";
    private string myBannerId = "myBanner";

    public void Show()
    {
        // Looked up on every Show, so the profile handlers below need Show to have run first.
        state = FSM.instance.GetState<StartupState>();
        gameObject.SetActive(true);
        version.text = Application.version;
        SwitchLoading(false);
        Ads.AddListener(this);
    }

    public void Hide()
    {
        Ads.RemoveListener(this);
        gameObject.SetActive(false);
    }

    public void OnMapEditorClick()
    {
        FSM.instance.PushState<MapEditorState>();
    }

    public void OnStationEditorClick()
    {
        FSM.instance.PushState<StationEditorState>();
    }

    /// <summary>Opens the level list: the profile's levels, to reorder, add, remove, edit, play and save.</summary>
    public void OnLevelListClick()
    {
        FSM.instance.PushState<DroneEditorSelectLevelState>();
    }

    /// <summary>
    /// Swaps the button panel for the loader, so the two are never active at the same time.
    /// </summary>
    public void SwitchLoading(bool isLoading)
    {
        loader.SetActive(isLoading);
        buttons.SetActive(!isLoading);
    }

    public void OnAddProfileClick()
    {
        state.AddProfileClick();
    }

    public void OnRemoveProfileClick()
    {
        state.RemoveProfileClick();
    }

    public void OnChangeProfileClick(int id)
    {
        // id is the dropdown index, and it is valid only while options matches the list last
        // passed to SetCurrentProfile.
        state.ChangeProfileClick(options[id]);
    }

    public void OnChangeProfileNameClick(string name)
    {
        state.ChangeProfileName(name);
    }

    public void SetCurrentProfile(string name, List<string> profiles)
    {
        options = profiles;
        dropdown.ClearOptions();
        dropdown.AddOptions(profiles);
        // IndexOf gives -1 when name is not in the list.
        dropdown.value = profiles.IndexOf(name);
        input.text = name;
    }

    public void OnPlayClick()
    {
        // Shows the loader in place of the buttons before the state change.
        SwitchLoading(true);
        FSM.instance.ChangeState<LoadingState>();
    }

    /// <summary>Forgets the saved game and the player's preferences: the next play is a new game.</summary>
    public void OnClearSaveClick()
    {
        PlayerSave.Delete();
        // DeleteAll removes every PlayerPrefs key the app has stored, not only the game's own
        // entries.
        PlayerPrefs.DeleteAll();
        Debug.Log("Save cleared");
    }

    public void OnShowInterstitial()
    {
        Ads.ShowInterstitial(videoId);
    }

    public void OnShowBannerTop()
    {
        Debug.Log($"No banner ad to show for {myBannerId}");
    }

    public void OnRemoveBanners()
    {
        Debug.Log("No banner ads to remove");
    }

    public void OnShowRewardedVideo()
    {
        Ads.ShowRewarded(rewardVideoId);
    }

    public void OnRewardedAdsDidReward(string id)
    {
        Debug.Log($"Ad {id} rewarded the player");
    }

    public void OnRewardedAdsDidFinish(string id, ShowAdsResult showResult)
    {
        Debug.Log($"Ad {id} finished: {showResult}");
    }

    public void OnRewardedAdsReady(string id)
    {
        // The rewarded video button becomes usable once the ad reports that it is ready.
        showRewardVideoButton.interactable = true;
    }

    public void OnAdsDidError(string message)
    {
        Debug.Log($"Ad error: {message}");
    }

    public void OnAdsDidStart(string id)
    {
        Debug.Log($"Ad {id} started");
    }
}
