/*
 * Holds the same five values as click_statess_oppont, declared as a separate enum type.
 */
using System;

[Serializable]
public enum click_statess_player
{
	Default,
	up,
	down,
	up_d,
	down_d
}
