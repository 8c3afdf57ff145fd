/*
 * Rewarded video ad callback signatures: the public ones take no argument or an error string, and
 * the internal ones also take an int uniqueId first.
 */
using UnityEngine;

namespace AudienceNetwork
{
	public delegate void FBRewardedVideoAdBridgeCallback();
	public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);

	internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
	internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
}
