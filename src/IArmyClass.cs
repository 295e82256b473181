/// <summary>
/// ArmyClass can use this interface to handle a soldierturret's destruction properly!
/// </summary>
public interface IArmyClass {
	/// <summary>
	/// Called so the army drops a destroyed turret from its set.
	/// </summary>
	void RemoveTurret (SoldierTurret st);
}
