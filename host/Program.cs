// The start: dotnet run --project host [-- SAVE_FOLDER]. Builds the scene, then reads commands from
// standard input, one a line: tap PATH, key NAME, wait SECONDS, show.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Scene scene = Scene.Build(args.Length > 0 ? args[0] : "save");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			if (words[0] == "tap") {
				scene.Tap(arg);
			} else if (words[0] == "key") {
				scene.Key(arg);
			} else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				scene.Wait(seconds);
			} else if (words[0] == "show") {
				foreach (string shown in scene.Show()) Console.WriteLine(shown);
			} else if (words[0] != "") {
				Console.WriteLine("error: commands are tap PATH, key NAME, wait SECONDS and show");
			}
		}
		// Leaving the game at the end of input is a normal quit too.
		if (!Engine.quit) PlayerPrefs.Save();
	}
}
