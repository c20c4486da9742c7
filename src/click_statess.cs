/*
 * Four serializable states: up and down, each under a p_ or op_ prefix.
 */
using System;

[Serializable]
public enum click_statess
{
	p_up,
	p_down,
	op_up,
	op_down
}
