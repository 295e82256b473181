using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: `dotnet run --project host [-- scene]` loads the scene ("Splash" by default) and
/// plays it from typed commands, one a line, until the end of input or `quit`.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "Splash";
		if (!Scenes.Start(scene))
		{
			Console.Error.WriteLine("no scene " + scene + "; the build has: " + string.Join(", ", Engine.SceneNames));
			return 2;
		}
		new Commands().Run(Console.In);
		return 0;
	}
}
