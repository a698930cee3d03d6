/*
 * Checks startup through the Player harness. It covers the splash logo animation and the switch to
 * the menu, the one-time first-launch diamond gift whose message blocks other buttons, and the
 * console host that reads commands from standard input.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void Splash_cycles_the_logo_then_opens_the_menu() {
		using (Player p = new Player()) {
			p.Wait(0.1f);
			// The camera is fixed to a 0.6 width-to-height aspect.
			Assert.Equal(0.6f, Camera.main.aspect);
			string first = p.SpriteOf("Open/OBJ_Logo");
			p.Wait(0.3f);
			// The logo sprite changes within 0.3 seconds.
			Assert.NotEqual(first, p.SpriteOf("Open/OBJ_Logo"));
			Assert.DoesNotContain("Menu/BTN_Play: sprite BTN_Play", p.Show());

			p.Wait(3f);
			Assert.False(p.Active("Open"));
			Assert.Contains("Menu/BTN_Play: sprite BTN_Play", p.Show());
			Assert.Contains("Menu/BTN_Knowledge: sprite BTN_Knowledge", p.Show());
		}
	}

	[Fact]
	public void First_launch_gives_20_diamonds_once() {
		using (Player p = new Player()) {
			p.Wait(4f);
			Assert.Equal(20, p.Diamonds);
			Assert.Contains("Message/TXT_Message: \"Welcome!\\nWe give you the first\\n20 Diamond for Free. Enjoy!\"", p.Show());
			// The menu waits for Ok.
			p.Tap("Menu/BTN_Info");
			Assert.False(p.Active("Info"));

			p.Tap("Message/BTN_Ok");
			Assert.False(p.Active("Message"));
			p.Tap("Menu/BTN_Info");
			Assert.True(p.Active("Info"));

			// After a restart, no welcome message appears and the diamond count stays at 20.
			p.Start();
			p.Wait(4f);
			Assert.False(p.Active("Message"));
			Assert.Equal(20, p.Diamonds);
		}
	}

	[Fact]
	public void The_host_plays_typed_commands() {
		using (Player p = new Player()) {
			TextReader input = Console.In;
			// Each line is one command and runs in order.
			Console.SetIn(new StringReader("wait 4\nshow\ntap Menu/BTN_Nothing\ntap Message/BTN_Ok\nshow\n"));
			try {
				Program.Main(new[] { p.Folder });
			} finally {
				Console.SetIn(input);
			}
			string[] shown = p.Printed().Split(Environment.NewLine);
			// The error line for the unknown object splits the printout into output from before
			// the Ok tap and output from after it.
			int ok = Array.IndexOf(shown, "error: no object Menu/BTN_Nothing");
			Assert.True(ok > 0);
			Assert.Contains("Menu/BTN_Play: sprite BTN_Play", shown[..ok]);
			Assert.Contains("Message/BTN_Ok: sprite BTN_Ok", shown[..ok]);
			Assert.Contains("Menu/BTN_Play: sprite BTN_Play", shown[ok..]);
			Assert.DoesNotContain("Message/BTN_Ok: sprite BTN_Ok", shown[ok..]);
			// Saved prefs record the first-launch flag, which is what stops the gift from
			// repeating.
			Assert.Contains("First", File.ReadAllText(Path.Combine(p.Folder, "prefs.txt")));
		}
	}
}
