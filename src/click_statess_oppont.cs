/*
 * Five serializable states: Default, plus up and down, each with a _d variant.
 */
using System;

[Serializable]
public enum click_statess_oppont
{
	Default,
	up,
	down,
	up_d,
	down_d
}
