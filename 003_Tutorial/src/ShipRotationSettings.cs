/*
 * Serializable ship rotation settings: a flight-rotation flag, rotateTime and rotateBefore.
 */
using System;
using UnityEngine;

[Serializable]
public class ShipRotationSettings
{
  public bool needFlyRotation;
  public float rotateTime;
  public float rotateBefore;
}
