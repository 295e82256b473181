/// <summary>
/// Picks hitpoints and damage reduction from its arrays by upgrade level; Armor.CheckForShield
/// copies them into the armor.
/// </summary>
public class ArmorUpgrade : PlayerModule
{
	public float hitpoints;
	public float damageReduce;
	public float[] hitpoints_Upgrade;
	public float[] reduction_Upgrade;
	public ArmorUpgrade()
	{
	}
	
	public override void SetModuleUpgrades(int hp, int red)
	{
		hitpoints = hitpoints_Upgrade[hp];
		damageReduce = reduction_Upgrade[red];
	}
}
