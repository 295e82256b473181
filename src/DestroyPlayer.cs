/// <summary>
/// Stops the player ship's drive effect, runs the normal destruction, then reports player death.
/// </summary>
public class DestroyPlayer : DestroyAS {	
	public override void DestroyContainer() {
		Singleton.GetPlayershipCS().drive.StopEmitting();
		base.DestroyContainer();
		GUIIGAction.ProcessPlayerDeath();
	}
}
