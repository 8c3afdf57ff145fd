using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class MapLoadingState: GameState<MapLoadingUI>
{
	private MapLoadingWindow Window => ui.window;

	protected override void OnEntered()
	{
		base.OnEntered();
		ui.Show();

		try
		{
			Window.StartCoroutine(checkInternetConnection(isConnected =>
			{
				if (isConnected)
					shopMap();
				else
				{
					ErrorMessageSimpleUI.Show("No connection", "Check the internet connection and start again.");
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

	/// <summary>The map has loaded under the loading screen: the screen goes away, and a player who has not given
	/// consent yet is asked for it over the map.</summary>
	private void OnStarted()
	{
		Analytics.Custom("map_loaded");

		Exit();
		GDPRState.Show();
	}

	/// <summary>Shows the loading screen and enters the map under it; the map tells the screen when it has loaded.</summary>
	private void shopMap(){
		Window.OnStarted = OnStarted;
		Window.Init(AssetsPath.lv_03_shop);
		fsm.GetState<MapState>().loader = Window;
		fsm.PushState<MapState>();
	}
	
	public override void Exit()
	{
		Window.Hide();
		fsm.Remove(this);
		base.Exit();
		Window.OnStarted = null;
		UnityEngine.Object.Destroy(Window.gameObject);
	}
}
