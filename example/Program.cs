using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// The start: does the host's part only. It reads the options, builds the chosen scene as the
/// engine would load it, and hands standard input to the player.
/// </summary>
public static class Program
{
	public const string Usage = "usage: example SCENE [--prefs FILE] [--seed N] [--platform android|iphone] [--server URL]\n"
		+ "SCENE: game, effects, events, popscore, trail, tips";

	public static int Main(string[] args)
	{
		if (args.Length == 0) { Console.Error.WriteLine(Usage); return 2; }
		string scene = args[0], prefs = null, platform = "android", server = null;
		int seed = 0;
		for (int i = 1; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--prefs": prefs = args[i + 1]; break;
				case "--seed": seed = int.Parse(args[i + 1]); break;
				case "--platform": platform = args[i + 1]; break;
				case "--server": server = args[i + 1]; break;
				default: Console.Error.WriteLine(Usage); return 2;
			}
		}
		Player.Reset(seed);
		if (prefs != null) PlayerPrefs.Open(prefs);
		if (server != null) GameData.ServerHost = server;
		if (platform == "iphone")
		{
			GameData.Platform = GameConfig.IPHONE;
			// The scripts import their native calls from "__Internal": here that is the stubs/ios library.
			NativeLibrary.SetDllImportResolver(typeof(IphoneInterface).Assembly, (name, asm, path) =>
				name == "__Internal" ? NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "libios.so")) : IntPtr.Zero);
		}
		else if (platform == "android") GameData.Platform = GameConfig.ANDROID;
		else { Console.Error.WriteLine(Usage); return 2; }
		if (!Scenes.Build(scene)) { Console.Error.WriteLine(Usage); return 2; }
		Player.Run(Console.In);
		return 0;
	}
}
