/*
 * Event args carrying a score that is fixed when the object is built.
 */
using System;

public class StatisticArgs : EventArgs
{
	public StatisticArgs(Int32 score)
	{
        Score = score;
	}
    public Int32 Score
    {
        get;
        private set;
    }
}
