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

	/// <summary>Writes a save made from the default one, as a player's earlier runs would have left it.</summary>
	protected static void Prepare(Action<SaveGame> change)
	{
		Run("Menu", "wait 1");
		SaveGame save = UnityEngine.Object.FindObjectOfType<XMLAS>().SaveGame;
		change(save);
		XMLCS.SaveFile(save);
	}

	protected static void Equip(SaveGame save, ObjectPoolCS.ModuleType type, Module.ModuleSlot slot)
	{
		ModuleXML m = save.Modules.Find(x => x.ModuleType == type);
		m.IsAvailable = true;
		m.ModuleSlot = slot;
	}

	/// <summary>Starts the scene (null: goes on in the running one), types the lines and returns what was printed.</summary>
	protected static string Run(string scene, params string[] lines)
	{
		var output = new StringWriter();
		Engine.Output = output;
		if (scene != null) Scenes.Start(scene);
		var commands = new Commands();
		foreach (string line in lines) commands.Execute(line);
		Engine.Output = Console.Out;
		return output.ToString();
	}
}
