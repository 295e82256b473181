/// <summary>
/// Difficulty contract: the current level, applying it, and multipliers for weapons, armor, score
/// and damage.
/// </summary>
public interface IDifficulty {
	Difficulty.Difficulty_Level CurrentDifficulty{get;}
	void SetDifficulty ();
	float GetWeaponMultiplier ();
	float GetArmorMultiplier ();
	int GetScoreMultiplier ();
	float GetVariantDamage ();
}
