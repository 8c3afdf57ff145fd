/*
 * Warning banner with a title, a description and a background. reset puts back the red background
 * and hides the banner. show fills whichever texts are assigned, activates the banner and returns
 * it, so makeYellow can be chained after it.
 */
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
		if (backgroundImage != null)
			backgroundImage.sprite = redBackgroundSprite;
		gameObject.SetActive(false);
	}

	public BuildingWarning show(string title, string text)
	{
		if (textTitle != null)
			textTitle.text = title;
		if (textDescription != null)
			textDescription.text = text;
		gameObject.SetActive(true);
		return this;
	}

	public void makeYellow()
	{
		if (backgroundImage != null)
			backgroundImage.sprite = yellowBackgroundSprite;
	}
}
