/*
 * Serializable wheel roles: steer, steer and motor, motor only, or a plain wheel.
 */
using System;

[Serializable]
public enum wheelType
{
	Steer,
	SteerAndMotor,
	Motor,
	JustAWheel
}
