using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using Xunit;

// The runs start the game as a user does, one process a run; the rule tests share the process's
// static game state, so nothing runs in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start (example) as its own process, with commands on standard input.</summary>
public static class Run
{
	public static string Start(string input, params string[] args)
	{
		var psi = new ProcessStartInfo(Environment.ProcessPath ?? "dotnet")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
		};
		psi.ArgumentList.Add("exec");
		psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
		foreach (string a in args) psi.ArgumentList.Add(a);
		using Process p = Process.Start(psi);
		var error = p.StandardError.ReadToEndAsync();
		p.StandardInput.Write(input);
		p.StandardInput.Close();
		string output = p.StandardOutput.ReadToEnd();
		Assert.True(p.WaitForExit(120000), "the start did not end");
		string all = output + error.Result;
		Assert.DoesNotContain("Exception", all);
		return all;
	}

	/// <summary>The game on Android with its own new PlayerPrefs file.</summary>
	public static string Game(string prefs, params string[] lines)
	{
		return Start(string.Join("\n", lines) + "\n", "game", "--prefs", prefs);
	}

	// The game's static state as the process found it, before any rule test changed it.
	static readonly (FieldInfo, object)[] Launch = new[] { typeof(GameData), typeof(GameConfig), typeof(LevelConfig), typeof(LevelPage), typeof(GameControl) }
		.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

	/// <summary>
	/// For the rule tests in this process: a new world, the game's static state as at launch, and
	/// what the stand-ins print.
	/// </summary>
	public static StringWriter Fresh(int seed = 0)
	{
		UnityEngine.Player.Reset(seed);
		foreach (var (field, value) in Launch) field.SetValue(null, value);
		var output = new StringWriter();
		UnityEngine.Player.Out = output;
		return output;
	}

	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N") + ".prefs");
	}

	public static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>The screens of an output, in order (the text after each `screen t=`).</summary>
	public static string[] Screens(string output)
	{
		return output.Split("screen t=").Skip(1).ToArray();
	}

	/// <summary>The lines of the last `screen` in an output.</summary>
	public static string[] LastScreen(string output)
	{
		string[] lines = output.Split('\n');
		int from = Array.FindLastIndex(lines, l => l.StartsWith("screen t="));
		Assert.True(from >= 0, "no screen in the output");
		return lines.Skip(from + 1).TakeWhile(l => l.StartsWith("  ")).ToArray();
	}

	/// <summary>Screen pixels of the centre of a difference box given in the design's Flash pixels.</summary>
	public static string Tap(int flashX, int flashY)
	{
		return "click MouseEvent " + flashX + " " + (480 - flashY);
	}

	/// <summary>Taps the first picture's box of every difference of a level (1-based).</summary>
	public static IEnumerable<string> SolveLevel(int level)
	{
		GameConfig.init();
		string[] p = (GameConfig.LevelData[level - 1] as ULevelUO).DiffPoints.Split('|');
		for (int i = 0; i < p.Length; i += 8) yield return Tap(int.Parse(p[i]), int.Parse(p[i + 1]));
	}
}
