/*
 * Drives the example through Program.Build and Program.Step and compares the returned screens with
 * the expected text for the HUD, the speed buttons, the pause menu, the victory screen and the
 * tower panel. Every test rebuilds the scene first, because Engine and Program keep static state.
 */
using System.Linq;
using Xunit;

//The stand-in's state is static: the tests stay in one class
public class ScriptTests {
	//The example's screens for these lines, less the HUD and speed panel
	static string[] Run (params string[] lines) {
		// An empty line comes first, so the first screen is the one before any input. Each screen
		// keeps its second field plus everything after " | x4"; for example "hp 20 | energy 12 | …
		// | x4 | time 0" becomes "energy 12 | time 0".
		return new[] { "" }.Concat(lines).Select(Program.Step).Select(s => s.Split(" | ")[1] + s.Substring(s.IndexOf(" | x4") + 5)).ToArray();
	}

	[Fact]
	public void HudShowsPlayerAndTowers () {
		Program.Build(false);
		Assert.StartsWith("hp 20 | energy 12 | cooldown tower1 3 | cooldown tower2 2 | damage tower1 2 | damage tower2 4 | range tower1 5 | range tower2 6 | cost tower1 4 | cost tower2 8 |", Program.Step(""));
	}

	[Fact]
	public void SpeedButtonsSetTimeAndMessage () {
		Program.Build(false);
		string[] expected = { "Click Play To Start", "Speed x1", "Speed x2", "Speed x4", "Paused" };
		string[] screens = new[] { "", "play", "x2", "x4", "pause" }.Select(Program.Step).ToArray();
		for (int i = 0; i < expected.Length; i++)
			Assert.EndsWith($"message {expected[i]} | pause | play | x2 | x4 | time {"01240"[i]}", screens[i]);
	}

	[Fact]
	public void PauseMenuStopsTimeResumesAndQuits () {
		Program.Build(false);
		Assert.Equal(new[] { "energy 12 | time 0", "energy 12 | time 2", "energy 12 | resume | quit | time 0", "energy 12 | time 2",
			"energy 12 | resume | quit | time 0", "energy 12 | yes | no | time 0", "energy 12 | yes | no | time 0 | scene ex00" },
			Run("x2", "Escape", "resume", "Escape", "quit", "yes"));
	}

	[Fact]
	public void VictoryReturnAsksForMainMenu () {
		Program.Build(true);
		Assert.Equal(new[] { "time 1", "time 1", "time 1 | scene 0" }, new[] { "", "", "Return" }.Select(Program.Step));
	}

	[Fact]
	public void TowerPanelUpgradesDowngradesAndSells () {
		Program.Build(false);
		//the second upgrade lacks energy; once sold, the tower can no longer be opened nor sold
		Assert.Equal(new[] { "energy 12 | time 0", "energy 12 | upgrade | cost 8 | sell | cost 2 | time 0",
			"energy 4 | upgrade red | cost 16 | downgrade | cost 2 | time 0", "energy 4 | upgrade red | cost 16 | downgrade | cost 2 | time 0",
			"energy 6 | upgrade red | cost 8 | sell | cost 2 | time 0", "energy 8 | time 0", "energy 8 | time 0", "energy 8 | time 0" },
			Run("tower", "upgrade", "upgrade", "downgrade", "sell", "tower", "sell"));
	}

	[Fact]
	public void LastStageOnlyDowngrades () {
		Program.Build(false);
		gameManager.gm.playerEnergy = 24;
		// 24 energy pays for both upgrades, 8 then 16, leaving 0; index 3 is the screen after the
		// second upgrade, because index 0 is the initial empty line.
		Assert.Equal("energy 0 | downgrade | cost 4 | time 0", Run("tower", "upgrade", "upgrade")[3]);
	}
}
