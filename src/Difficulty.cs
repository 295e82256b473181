using UnityEngine;

public class Difficulty : MonoBehaviour, IDifficulty
{

	#region Enums

	public enum Difficulty_Level{ easy, medium, hard};
        
	#endregion

	#region Members

	public Difficulty_Level currentDifficulty = Difficulty_Level.easy;
    /// <summary>
    /// Scaled by the fraction of filled upgrade skills in GetVariantDamage.
    /// </summary>
    public float variant; //higher variant value --> reduce moe by higher player upgrade levels
    /// <summary>
    /// Each multiplier array is indexed 0 easy, 1 medium, 2 hard, so it needs at least three
    /// entries.
    /// </summary>
    public float[] armorMultiplier;
	public float[] weaponMultiplier;
    public int[] scoreMultiplier;

    /// <summary>
    /// The maximum is every slot enum value times every skill enum value, NONE and SKILL0 included;
    /// e.g. 4 slots and 5 skills give 20.
    /// </summary>
    private int CurrentPlayerUpgrades, MaxPlayerUpgrades = System.Enum.GetValues(typeof(Module.ModuleSlot)).Length * System.Enum.GetValues(typeof(Module.ModuleSkill)).Length;

	#endregion

	#region Properties

    
    
	public Difficulty_Level CurrentDifficulty{
		get{return currentDifficulty;}
	}

	#endregion

    #region Functions (public)

    public void SetDifficulty()
    {
        currentDifficulty = Singleton.GetXMLAS().SaveGame.Difficulty;
       
        // The count is added to, never reset, so calling SetDifficulty twice counts upgrades
        // twice.
        CountPlayerUpgrades(); 
    }

	/// <summary>
	/// Gets the armor multiplier
	/// </summary>
	/// <returns>The armor multiplier.</returns>
	public float GetArmorMultiplier(){
		switch (CurrentDifficulty) {
		case Difficulty_Level.easy:
			return armorMultiplier[0];
		case Difficulty_Level.medium:
			return armorMultiplier[1];
		case Difficulty_Level.hard:
			return armorMultiplier[2];
		default: 
			return armorMultiplier[0];
		}
	}

	/// <summary>
	/// Gets the weapon multiplier.
	/// </summary>
	/// <returns>The weapon multiplier.</returns>
	public float GetWeaponMultiplier(){
		switch (CurrentDifficulty) {
		case Difficulty_Level.easy:
			return weaponMultiplier[0];
		case Difficulty_Level.medium:
			return weaponMultiplier[1];
		case Difficulty_Level.hard:
			return weaponMultiplier[2];
		default: 
			return weaponMultiplier[0];
		}
	}

    public float GetVariantDamage()
    {
        // The float cast keeps the ratio fractional; e.g. variant 2 with 5 of 20 upgrades gives
        // 0.5.
        return variant * ((float)CurrentPlayerUpgrades / MaxPlayerUpgrades);
    }

    public int GetScoreMultiplier()
    {
        switch (CurrentDifficulty) {
            case Difficulty_Level.easy:
                return scoreMultiplier[0];
            case Difficulty_Level.medium:
                return scoreMultiplier[1];
            case Difficulty_Level.hard:
                return scoreMultiplier[2];
            default:
                return scoreMultiplier[0];
        }
    }

    #endregion

    #region Functions (private)

    private void CountPlayerUpgrades()
    {
        foreach (var moduleXML in Singleton.GetXMLAS().SaveGame.Modules)
        {
            // Modules that are unavailable or in the NONE slot add nothing.
            if (moduleXML.IsAvailable == true && moduleXML.ModuleSlot != Module.ModuleSlot.NONE)
            {
                foreach (var modSlot in moduleXML.ModuleSkills)
                {
                    if(modSlot != Module.ModuleSkill.SKILL0)
                        CurrentPlayerUpgrades ++;
                }
                
            }
        }
    }
    
    #endregion

	
}
