/// <summary>
/// Highscore sub-XML - contains the name (Max 15 characters ~) and score as int!
/// </summary>
public class HighscoreXML
{
	public HighscoreXML ()
	{
	}
	
	/// <summary>
	/// Fresh levels use a placeholder name with score 0 for each difficulty.
	/// </summary>
	public HighscoreXML (string name, int score)
	{
		Name = name;
		Score = score;
	}
	
	public string Name { get; set; }
	
	public int Score { get; set; }
}
