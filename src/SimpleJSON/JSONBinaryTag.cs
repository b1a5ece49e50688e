/*
 * Names seven JSON node kinds with fixed values 1 to 7.
 */
using System;
using UnityEngine;

namespace SimpleJSON{	
	public enum JSONBinaryTag{
		Array=1,Class=2,Value=3,IntValue=4,DoubleValue=5,
		BoolValue=6,FloatValue=7,
	}
}
