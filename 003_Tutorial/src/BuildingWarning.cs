using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BuildingWarning : MonoBehaviour
{
	public TMP_Text textTitle;

	public TMP_Text textDescription;

	public Sprite yellowBackgroundSprite;

	public Sprite redBackgroundSprite;

	public Image backgroundImage;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void reset()
	{
	}

	public BuildingWarning show(string title, string text)
	{
		return null;
	}

	public void makeYellow()
	{
	}
}
