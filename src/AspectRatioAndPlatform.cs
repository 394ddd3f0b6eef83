/*
 * Enums for screen aspect ratios and platforms; each aspect value writes width's digits, then
 * height's.
 */
using UnityEngine;

public enum AspectRatio
{
	Aspect4by3 = 4*10+3,
	Aspect3by2 = 3*10+2,
	Aspect16by9 = 16*10+9,
	/// <summary>
	/// Two-digit height needs width times 100: 16*100+10 gives 1610.
	/// </summary>
	Aspect16by10 = 16*100+10,
}
public enum Platform
{
	iPhone = 1, 
	WebPlayer = 2, 
	iPad = 3, 
	iPhoneRetina = 4, 
	Standalone = 5,
	Android = 6,
	FlashPlayer = 7,
	NaCl = 8,
	iPadRetina = 9,
	iPhone5 = 10
}
