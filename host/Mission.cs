using UnityEngine;

/// <summary>The mission scenes (build indices 1-10), one builder for all.</summary>
public static partial class Scenes
{
	static void Mission()
	{
		Controllers();
	}
}
