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
    private StartupState state;
    private List<string> options;
    private string videoId = "video";
    private string rewardVideoId = "rewardedVideo";
    private string myBannerId = "myBanner";

    public void Show()
    {
    }

    public void Hide()
    {
    }

    public void OnMapEditorClick()
    {
    }

    public void OnStationEditorClick()
    {
    }

    public void SwitchLoading(bool isLoading)
    {
    }

    public void OnAddProfileClick()
    {
    }

    public void OnRemoveProfileClick()
    {
    }

    public void OnChangeProfileClick(int id)
    {
    }

    public void OnChangeProfileNameClick(string name)
    {
    }

    public void SetCurrentProfile(string name, List<string> profiles)
    {
    }

    public void OnPlayClick()
    {
    }

    public void OnClearSaveClick()
    {
    }

    public void OnShowInterstitial()
    {
    }

    public void OnShowBannerTop()
    {
    }

    public void OnRemoveBanners()
    {
    }

    public void OnShowRewardedVideo()
    {
    }

    public void OnRewardedAdsDidReward(string id)
    {
    }

    public void OnRewardedAdsDidFinish(string id, ShowAdsResult showResult)
    {
    }

    public void OnRewardedAdsReady(string id)
    {
    }

    public void OnAdsDidError(string message)
    {
    }

    public void OnAdsDidStart(string id)
    {
    }
}
