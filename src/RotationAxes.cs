/*
 * Enumerates three choices, 0 to 2: both mouse axes, X only, or Y only.
 */
using System;
using UnityEngine;

[Serializable]
public enum RotationAxes
{
	MouseXAndY = 0,
	MouseX = 1,
	MouseY = 2,
}
