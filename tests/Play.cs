using System;
using System.IO;
using UnityEngine;

/// <summary>Runs the host's start and commands on a fresh save file and returns what it printed.</summary>
public abstract class Play : IDisposable
{
	protected readonly string Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".xml");

	protected Play() { Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Prefs); }

	public void Dispose()
	{
		Engine.Output = Console.Out;
		File.Delete(Prefs);
	}

	protected static string Run(string scene, params string[] lines)
	{
		var output = new StringWriter();
		Engine.Output = output;
		Scenes.Start(scene);
		var commands = new Commands();
		foreach (string line in lines) commands.Execute(line);
		Engine.Output = Console.Out;
		return output.ToString();
	}
}
