using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// Starts the player as a person would, types the commands, and keeps what it printed and the
/// saved data it left.
/// </summary>
class Session
{
	public string Output = "";
	readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "sniper-test-" + Guid.NewGuid().ToString("N") + ".prefs");
	string[] mSaved;

	/// <summary>Saved data to start from, as "Key=Value" integers; kept between runs, as on a device.</summary>
	public Session(params string[] pSaved)
	{
		mSaved = pSaved.Select(s => s.Replace("=", "\ti\t")).ToArray();
	}

	/// <summary>Runs the player with these commands (one a line) and returns what it printed.</summary>
	public string Run(string pCommands, int piSeed = 1)
	{
		var tStart = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "player.dll")}\" --prefs \"{PrefsPath}\" --seed {piSeed}")
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
		};
		File.WriteAllLines(PrefsPath, mSaved);
		using var tProcess = Process.Start(tStart);
		tProcess.StandardInput.Write(pCommands.Replace("; ", "\n") + "\n");
		tProcess.StandardInput.Close();
		Output = tProcess.StandardOutput.ReadToEnd();
		tProcess.WaitForExit();
		mSaved = File.ReadAllLines(PrefsPath);
		File.Delete(PrefsPath);
		return Output;
	}

	/// <summary>What the nth command (1-based; 0 = the last) starting with this text printed, up to the next command.</summary>
	public string Step(string pCommand, int piNth = 0)
	{
		var tSteps = ("\n" + Output).Split("\n> ").Where(s => s.StartsWith(pCommand)).ToArray();
		int i = piNth > 0 ? piNth - 1 : tSteps.Length - 1;
		return i >= 0 && i < tSteps.Length ? tSteps[i] : "";
	}

	public int Saved(string pKey)
	{
		var tLine = mSaved.FirstOrDefault(l => l.StartsWith(pKey + "\t"));
		return tLine == null ? -1 : int.Parse(tLine.Split('\t')[2]);
	}
}
