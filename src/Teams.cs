/*
 * Two serializable values that tell the player side from the opponent side.
 */
using System;

[Serializable]
public enum Teams
{
	Player,
	Opponent
}
