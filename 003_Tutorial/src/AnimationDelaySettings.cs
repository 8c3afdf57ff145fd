/*
 * Serializable minimum and maximum second counts for first and regular delays.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationDelaySettings {
	public int firstDelayMinSeconds;
	public int firstDelayMaxSeconds;
	public int regularDelayMinSeconds;
	public int regularDelayMaxSeconds;
}
