/*
 * Holds the same four wheel roles as wheelType, declared as a separate enum type.
 */
using System;

[Serializable]
public enum wheelTypes
{
	Steer,
	SteerAndMotor,
	Motor,
	JustAWheel
}
