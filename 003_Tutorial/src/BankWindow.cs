/*
 * Skin shop window. Awake takes the BankState from the FSM, a skin button's int is cast to
 * SkinType for that state, and close pops only when the shop is current.
 */
using UnityEngine;

public class BankWindow : MonoBehaviour
{
	public BankSkinButton button1;

	public BankSkinButton button2;

	public BankSkinButton button3;

	public BankSkinButton premium;

	private BankState _state;

	private void Awake()
	{
		_state = FSM.instance.GetState<BankState>();
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void OnSetSkin(int value)
	{
		_state.OnSetSkin((SkinType)value);
	}

	public void OnCloseClick()
	{
		if (FSM.instance.CurrentState == _state)
			FSM.instance.PopState();
	}
}
