using UnityEngine;

public class BankWindow : MonoBehaviour
{
	public BankSkinButton button1;

	public BankSkinButton button2;

	public BankSkinButton button3;

	public BankSkinButton premium;

	private BankState _state;

	public void Show()
	{
	}

	public void Hide()
	{
	}

	public void OnSetSkin(int value)
	{
	}

	public void OnCloseClick()
	{
	}
}
