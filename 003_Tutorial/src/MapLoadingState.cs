using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class MapLoadingState: GameState<MapLoadingUI>
{
	protected override void OnEntered()
	{
		State.Awake();

		try
		{
			State.StartCoroutine(checkInternetConnection(isConnected =>
			{
				if (isConnected)
					shopMap();
				else
				{
					Fader.I.Hide(Fader.Target.Loader, Fader.Target.WallpaperUI);
					ModalWindows.I.TryShow(WindowType.CheckInternetConnection);
				}
			}));
		}
		catch (Exception e)
		{
			Debug.LogException(e);

			shopMap();
		}
	}

	private IEnumerator checkInternetConnection(Action<bool> action){
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error != null) {
			action(false);
		} else {
			action(true);
		}
	}

	private void OnStarted()
	{
		UserAnalytic.idQuestion = 3;
		UserAnalytic.idChapter  = 3;

		UserAnalytic.OnDevelopConfiguration(
			isTutorial: 0,
			chapter: UserAnalytic.idChapter,
			question: UserAnalytic.idQuestion,
			themeid: User.selectedSkin.ToString(),
			BuildNumber: Application.version
		);
		AnalyticsFacade.PostLevelStart(3, 5, 0);

		shopMap();
	}

	private void shopMap(){
		bool ProgressTutorIntro = PlayerPrefs.GetInt("wasTutWin", 0) == 0;
		bool GlobalMapRestart = PlayerPrefs.GetInt("GlobalMapRestart", 0) == 0;
		if (ProgressTutorIntro && !GlobalMapRestart)
		{
			User.last_track_id = 3;
			User.LastResult    = MapBattleOutcomeType.openTutorialSkipPopup;

			PlayerPrefs.SetInt("GlobalMapRestart", 1);
			PlayerPrefs.SetInt("WasTutor", 1);

			TutorialManager.fightTut     = true;
			TutorialManager.SecondPlayer = false;

			Exit();
			return;
		}
		UserAnalytic.evStartLevel(3, 3);
			

		State.OnStarted = OnStarted;
		State.Init(AssetsPath.lv_03_shop);
	}
	
	public override void Resume()
	{
		State.Resume();
	}

	public override void Exit()
	{
		State.Exit();
		UIState.I.Remove<MapLoadingState>();
		UIState.I.Remove<MapLoadingUI>();
		State.OnStarted = null;
		Destroy(State.gameObject);
	}
}
