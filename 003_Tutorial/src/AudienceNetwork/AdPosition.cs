/*
 * Ad placement choices: a custom position, the top or the bottom.
 */
using UnityEngine;

namespace AudienceNetwork
{
	public enum AdPosition
	{
		CUSTOM,
		TOP,
		BOTTOM
	}
}
