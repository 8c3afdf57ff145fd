using Facebook.Unity;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Networking;

public class MenuState : MapDerivedState<MenuUI>, IAnyCurrentSkinListener, IAnyPremiumAccountListener
	
{
	private EconomicEntity _listener;

	private MenuWindow Window => ui.window;

	#region MapDerivedState

	protected override void OnEntered()
	{
		base.OnEntered();

		Window.Awake();
		Window.Init(true);

		Analytics.StoreOpened(Analytics.StoreId.Menu);

		_listener ??= Contexts.sharedInstance.economic.CreateEntity();
		_listener.AddAnyCurrentSkinListener(this);
		_listener.AddAnyPremiumAccountListener(this);

		UpdateButtons();
	}

	#endregion

	public override void Exit()
	{
		_listener?.Destroy();
		_listener = null;

		Window.DeInit();
		base.Exit();
	}

	private void UpdateButtons()
	{
		GetProductInfo(
			out SkinButtonState skin3,
			out var discount,
			out var productName
		);

		Window.UpdateSkinButtons(
			GetSkinState(SkinType.Skin1),
			GetSkinState(SkinType.Skin2),
			skin3,
			discount,
			productName
		);
	}

	private void GetProductInfo(out SkinButtonState skin3, out int discount, out string productName)
	{
		skin3       = GetSkinState(SkinType.Skin3);
		discount    = 0;
		productName = GetSkinProductId(SkinType.Skin3);
	}

	internal static SkinButtonState GetSkinState(SkinType skin)
	{
		var economic = Contexts.sharedInstance.economic;
		if (economic.hasCurrentSkin && economic.currentSkin.value == skin)
		{
			return SkinButtonState.Active;
		}

		if (skin == SkinType.Skin1 || economic.hasPlayerInventory && economic.playerInventory.boughtSkins != null && economic.playerInventory.boughtSkins.Contains(skin))
		{
			return SkinButtonState.Bought;
		}

		return SkinButtonState.NotBought;
	}

	internal static string GetSkinProductId(SkinType skin)
	{
		switch (skin)
		{
			case SkinType.Skin2: return IAPGoods.skin2;
			case SkinType.Skin3: return IAPGoods.skin3;
			default: return "";
		}
	}

	public void OnSetSkin(SkinType type)
	{
		var state = GetSkinState(type);
		if (state != SkinButtonState.NotBought)
		{
			FSM.instance.GetState<MapLogic>().PlayerSetCurrentSkin(type);
		}
		else
		{
			var product = Iaps.GetProduct(GetSkinProductId(type));
			if (product != null)
			{
				Iaps.initiatePurchase(product);
			}
		}
	}

	public void OnAnyCurrentSkin(EconomicEntity entity, SkinType value) => UpdateButtons();

	public void OnAnyPremiumAccount(EconomicEntity entity, int level) => UpdateButtons();
	public void ResetTutor()
	{
		Debug.LogError("Reset TUTOR");
		PlayerPrefs.SetInt("WasTutor", 0);
		// Back before the first stage: the tutorial starts anew.
		Contexts.sharedInstance.game.ReplaceTutorial(-1);
	}

	public void ResetProgress()
	{
		PlayerPrefs.SetInt("WasTutor", 0);
		PlayerPrefs.SetInt("GlobalMapRestart", 0);
		PlayerPrefs.SetInt("wasTutWin", 0);
		// The map is left (it saves), the save is forgotten, and the game starts over from the startup screen.
		while (FSM.instance.CurrentState != null)
			FSM.instance.PopState();
		PlayerSave.Delete();
		FSM.instance.ChangeState<StartupState>();
	}

	public void Ascension()
	{
		var logic = FSM.instance.GetState<MapLogic>();
		if (!logic.IsAscensionEnabled())
		{
			return;
		}
		logic.PlayerAscension();

		PlayerPrefs.SetInt("AscensionTutor", 0);
		PlayerPrefs.SetInt("GlobalMapRestart", 1);
		PlayerPrefs.SetInt("wasTutWin", 1);

		var game = Contexts.sharedInstance.game;
		FSM.instance.GetState<AscensionLoadingState>().value = game.hasAscension ? game.ascension.value : 0;
		FSM.instance.ChangeState<AscensionLoadingState>();
	}

	public static void Email(int Stars, System.Action done)
	{
		done();
	}
	public void SupportClick() {
		Application.OpenURL("mailto:" + Settings.SUPPORT_EMAIL);
	}

	public void DiscordClick() {
		Application.OpenURL(Settings.DISCORD_INVITE_LINK);
	}

	public void RateClick()
	{
		string url;
		#if UNITY_ANDROID
		url = "https://play.google.com/store/apps/details?id=com.example.app";
		#elif UNITY_IOS
		url = "https://apps.apple.com/us/app/example-app/id0000000000";
		#else
		url = "https://play.google.com/store/apps/details?id=com.example.app";
		#endif

		Application.OpenURL(url);

		Analytics.Custom("Rate a game window", "", "Yes button");
	}
}
