/*
 * Carries the collision that caused a hit, so Armor can read its damage and its layer.
 */
using System;

public class ArmorArgs : EventArgs
{
	public ICollision iCollision { get; private set; }
	
	public ArmorArgs(ICollision collision)
	{
		iCollision = collision;
	}
}
