using Facebook.Unity;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Networking;

public class MenuState : MapDerivedState<MenuUI>, IAnyCurrentSkinListener, IAnyPremiumAccountListener
	
{
	private EconomicEntity _listener;

	#region MapDerivedState

	protected override void OnEntered()
	{
		EntitasState.socialRoot.modalEvent.isBack = false;


		State.Awake();
		State.Init(true);

		UserAnalytic.eventMenuScreen();

		_listener ??= new EconomicEntity(Contexts.sharedInstance);
		_listener.RegisterAnyCurrentSkinReceiver(this);
		_listener.RegisterAnyPremiumAccountReceiver(this);

		UpdateButtons();
	}

	#endregion

	public override void Exit()
	{
		_listener.UnregisterAnyCurrentSkinReceiver(this);
		_listener.UnregisterAnyPremiumAccountReceiver(this);
		_listener?.Destroy();
		_listener = null;

		State.DeInit();
	}

	private void UpdateButtons()
	{
		GetProductInfo(
			out SkinButtonState skin3,
			out var discount,
			out var productName
		);

		State.UpdateSkinButtons(
			GetSkinState(SkinType.Default),
			GetSkinState(SkinType.Holiday),
			GetSkinState(SkinType.Erik),
			discount,
			productName
		);
	}

	private void GetProductInfo(out SkinButtonState skin3, out int discount, out string productName)
	{
		var scan = User.I.entity.product.inventory;

		if (scan.IndexOf(Products.HolidaySkin3Promo) != -1)
		{
			skin3 = SkinButtonState.Premium;

			discount    = 100;
			productName = "";
		}
		else if (scan.IndexOf(Products.HolidaySkin3TwoSale) != -1)
		{
			skin3 = SkinButtonState.Promo;

			discount    = 50;
			productName = Products.HolidaySkin3Two;
		}
		else if (scan.IndexOf(Products.HolidaySkin3OneSale) != -1)
		{
			skin3 = SkinButtonState.Promo;

			discount    = 30;
			productName = Products.HolidaySkin3One;
		}
		else
		{
			skin3       = SkinButtonState.None;
			discount    = 0;
			productName = "";
		}
	}

	private SkinButtonState GetSkinState(SkinType skin)
	{
		if (User.I.entity.product.HasHolidaySkin(skin))
			return SkinButtonState.Owned;

		return SkinButtonState.Locked;
	}

	public void OnSetSkin(SkinType type)
	{
		var state = GetSkinState(type);
		if (state == SkinButtonState.Owned)
		{
			User.selectedSkin = type;
		}
		else
		{
			ModalWindows.I.TryShow(
				WindowType.OnlineShop,
				new OnlineShopWindow.Context(type)
			);
		}
	}

	public void OnAnyCurrentSkin(EconomicEntity entity, SkinType value) => UpdateButtons();

	public void OnAnyPremiumAccount(EconomicEntity entity, int level) => UpdateButtons();
	public void ResetTutor()
	{
		Debug.LogError("Reset TUTOR");
		PlayerPrefs.SetInt("WasTutor", 0);
	}

	public void ResetProgress()
	{
		PlayerPrefs.SetInt("WasTutor", 0);
		PlayerPrefs.SetInt("GlobalMapRestart", 0);
		PlayerPrefs.SetInt("wasTutWin", 0);
	}

	public void Ascension()
	{
		Fader.I.Hide(Fader.Target.Loader, Fader.Target.WallpaperUI);
		User.last_track_id = 0;
		User.LastResult    = MapBattleOutcomeType.openAscensionMapRestartPopup;

		PlayerPrefs.SetInt("AscensionTutor", 0);
		PlayerPrefs.SetInt("GlobalMapRestart", 1);
		PlayerPrefs.SetInt("wasTutWin", 1);

		Exit();
	}

	public static void Email(int Stars, System.Action done)
	{
		if (User.I.social_id == "")
		{
			done();
		}
		else
		{
			EntityDB.Api.GET_VerifyEmail(
				(ok, id) => {
					if (ok)
					{
						done();
					}
				}
			);
		}
	}
	public void SupportClick() {
		ModalWindows.I.TryShow(WindowType.Support);
	}

	public void DiscordClick() {
	}

	public void RateClick()
	{
		string url1;
		#if UNITY_ANDROID
		url1 = "https://play.google.com/store/apps/details?id=com.example.app";
		#elif UNITY_IOS
		url1 = "https://apps.apple.com/us/app/example-app/id0000000000";
		#else
		url1 = "https://play.google.com/store/apps/details?id=com.example.app";
		#endif

		ModalWindows.I.Show(
			bgCloseOnClick: true,
			message: "Оцените игру",
			positiveText: "Да",
			onPositive: () =>
			{
				Application.OpenURL(url1);

				UserAnalytic.CustomEvent("Rate a game window", "", "Yes button");
			},
			negativeText: "Нет",
			onNegative: () => { UserAnalytic.CustomEvent("Rate a game window", "", "No button"); }
		);
	}
}
