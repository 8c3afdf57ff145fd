using System;

/// <summary>
/// Holds the same int stage as TutorialComponent, in serializable form.
/// A new save is before the first stage (-1).
/// </summary>
[Serializable]
public class TutorialSave
{
	public int stage = -1;
}
