/*
 * Serializable ship landing settings: Vector3 offsets and Vector2 directions for start and
 * landing, each with a target variant.
 */
using System;
using UnityEngine;

[Serializable]
public class ShipLandingSettings
{
  public Vector3 startOffset;
  public Vector3 landingOffset;
  public Vector3 targetLandingOffset;
  public Vector3 targetStartOffset;
  public Vector2 startDir;
  /// <summary>
  /// Values saved under the old field name endDir still load into landingDir.
  /// </summary>
  [UnityEngine.Serialization.FormerlySerializedAs("endDir")]
  public Vector2 landingDir;

  public Vector2 targetLandingDir;
  public Vector2 targetStartDir;
}
