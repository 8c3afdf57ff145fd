using System;

/// <summary>
/// Holds the same int stage as TutorialComponent, in serializable form.
/// </summary>
[Serializable]
public class TutorialSave
{
	public int stage;
}
