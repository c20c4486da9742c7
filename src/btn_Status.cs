/*
 * Two serializable values for a forward or a backward button step.
 */
using System;

[Serializable]
public enum btn_Status
{
	Next,
	Back
}
