// Builds the scene the editor would hold, then runs one frame per typed line and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	//buttons and the method each is wired to
	static Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();
	/// <summary>
	/// Set at the end of each game Build; a victory Build leaves the previous value (or null),
	/// whose tower is no longer in Engine.scene, so Step then ignores a tower click.
	/// </summary>
	static UpgradeScript panel;

	static void Main (string[] args) {
		Build(args.Contains("victory"));
		// Starting from an empty line runs and prints one frame before any input; the loop ends
		// when ReadLine returns null at the end of input.
		for (string line = ""; line != null; line = Console.ReadLine())
			Console.WriteLine(Step(line));
	}

	static GameObject Make (string name, Component parent = null) {
		GameObject obj = new GameObject(name);
		if (parent != null)
			obj.transform.SetParent(parent.transform);
		return obj;
	}
	static Text Label (string name, Component parent) {
		return Make(name, parent).AddComponent<Text>();
	}
	/// <summary>
	/// The Button carries no handler: Step finds the object by name among the keys of clicks and
	/// runs the stored action.
	/// </summary>
	static GameObject Click (string name, Component parent, Action onClick) {
		GameObject button = Make(name, parent);
		button.AddComponent<Button>();
		clicks[button] = onClick;
		return button;
	}

	//Builds the game scene, or the victory scene
	public static void Build (bool victory) {
		// Engine's scene and the time scale are static, so each Build first clears what an earlier
		// Build left.
		Engine.scene.Clear();
		Engine.sceneAsked = null;
		Time.timeScale = 1;
		clicks.Clear();
		if (victory) {
			Make("victory").AddComponent<VictoryScreenScript>();
			return;
		}
		gameManager gm = Make("gameManager").AddComponent<gameManager>();
		gm.playerHp = 20;
		gm.playerEnergy = 12;
		//tower prefabs, stages 1 to 3
		towerScript[] stages = new towerScript[3];
		// Stage i gets fireRate 3-i, damage 2<<i, range 5+i and energy 4<<i, so tower1 has 3, 2,
		// 5, 4 and tower3 has 1, 8, 7, 16; tower1 has no downgrade and tower3 no upgrade.
		for (int i = 0; i < stages.Length; i++) {
			towerScript stage = stages[i] = Make("tower" + (i + 1)).AddComponent<towerScript>();
			stage.fireRate = 3 - i;
			stage.damage = 2 << i;
			stage.range = 5 + i;
			stage.energy = 4 << i;
			if (i > 0) {
				stage.downgrade = stages[i - 1].gameObject;
				stages[i - 1].upgrade = stage.gameObject;
			}
		}
		//HUD
		textScript hud = Make("hud").AddComponent<textScript>();
		hud.hp = Label("hp", hud);
		hud.energy = Label("energy", hud);
		hud.tower = new GameObject[] { stages[0].gameObject, stages[1].gameObject };
		// Makes one label for each tower shown, named as in "damage tower1", so each screen entry
		// names both the stat and the tower.
		Func<string, Text[]> labels = name => hud.tower.Select(t => Label(name + " " + t.name, hud)).ToArray();
		hud.Cooldown = labels("cooldown");
		hud.Damage = labels("damage");
		hud.Range = labels("range");
		hud.Cost = labels("cost");
		//speed panel
		speedScript speed = Make("speed").AddComponent<speedScript>();
		speed.message = Label("message", speed);
		Click("pause", speed, speed.pause);
		Click("play", speed, speed.play);
		Click("x2", speed, speed.speedDouble);
		Click("x4", speed, speed.speedAwesome);
		//pause menu
		Image menu = Make("menu").AddComponent<Image>();
		pauseScript pauseMenu = menu.gameObject.AddComponent<pauseScript>();
		Transform options = (pauseMenu.child = Make("options", menu)).transform;
		Click("resume", options, pauseMenu.Resume);
		Click("quit", options, pauseMenu.Confirmation);
		Transform confirmation = (pauseMenu.childConfirmation = Make("confirmation", menu)).transform;
		Click("yes", confirmation, pauseMenu.mainMenu);
		Click("no", confirmation, pauseMenu.Resume);
		// Hidden after their buttons are made, so Step neither lists nor clicks those buttons
		// while the two stay hidden.
		pauseMenu.child.SetActive(false);
		pauseMenu.childConfirmation.SetActive(false);
		//built tower and its upgrade panel
		GameObject tower = UnityEngine.Object.Instantiate(stages[0].gameObject, new Vector3(), new Quaternion());
		Transform panelTransform = Make("panel").transform;
		Action<string, Action> costButton = (name, onClick) => {
			GameObject button = Click(name, panelTransform, onClick);
			button.AddComponent<Image>();
			Label("cost", button.transform);
		};
		// The lambdas read the field panel only at click time, because UpgradeScript is added
		// after its buttons exist.
		costButton("upgrade", () => panel.OnUpgrade());
		costButton("downgrade", () => panel.OnDowngrade());
		costButton("sell", () => panel.OnSell());
		panel = panelTransform.gameObject.AddComponent<UpgradeScript>();
		panel.towerActual = tower.GetComponent<towerScript>();
	}

	//One typed line: a key, a click on a shown button or on the tower, or nothing; then one frame
	public static string Step (string line) {
		// A line that names no KeyCode leaves key as None, so the frame sees no key press.
		Enum.TryParse(line, out KeyCode key);
		GameObject button = clicks.Keys.FirstOrDefault(b => b.name == line && Engine.scene.Contains(b) && b.activeInHierarchy);
		if (button != null)
			clicks[button]();
		// The panel opens only while its tower is still in Engine.scene.
		if (line == "tower" && Engine.scene.Contains(panel?.towerActual.gameObject))
			panel.SetActiveChildrens(true);
		Engine.Frame(key);
		List<string> screen = new List<string>();
		// Active objects are listed in creation order: a Text as its name and text, a Button as
		// its name, with "red" added when its Image is red; other objects are left out.
		foreach (GameObject g in Engine.scene.Where(g => g.activeInHierarchy)) {
			if (g.GetComponent<Text>() != null)
				screen.Add(g.name + " " + g.GetComponent<Text>().text);
			else if (g.GetComponent<Button>() != null)
				screen.Add(g.GetComponent<Image>()?.color == Color.red ? g.name + " red" : g.name);
		}
		screen.Add("time " + Time.timeScale);
		if (Engine.sceneAsked != null)
			screen.Add("scene " + Engine.sceneAsked);
		return string.Join(" | ", screen);
	}
}
