// Does the engine's part: builds the objects the menu scene would hold, starts them, and presses the shop's buttons as typed.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class menuScene
{
	/// <summary>
	/// Creates a named object and hangs it under parent's transform; a null or destroyed parent
	/// fails the implicit bool check, so the object becomes a root.
	/// </summary>
	static GameObject part(string name, GameObject parent)
	{
		var g = new GameObject(name);
		g.transform.parent = parent ? parent.transform : null;
		return g;
	}

	// The menu scene: the analytics manager, the level selection and the shop, sent Awake and then Start.
	public static shop_script load()
	{
		var analytics = part("analytics", null).AddComponent<GVAnalyticsManager>();
		foreach (var key in new[] { "FlurryiOSApiKey", "FlurryAndroidApiKey" })
		{
			// The analytics manager keeps its Flurry keys in non-public instance fields with these
			// names, and each gets its own name plus "-value", which is where the session line the
			// tests expect comes from.
			typeof(GVAnalyticsManager).GetField(key, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(analytics, key + "-value");
		}
		var levels = part("levels", null).AddComponent<levelSelection>();
		levels.levelScene = "level1";
		var s = part("shop", null).AddComponent<shop_script>();
		// Weapons, prices and stats are matched by index, so index 1 is the rifle at 250 with
		// damage 3, accuracy 4 and range 4.
		s.listWeapons = new[] { part("pistol", s.gameObject), part("rifle", s.gameObject), part("shotgun", s.gameObject) };
		s.pricesWeapons = new[] { 100, 250, 400 };
		s.weaponInfo = new[]
		{
			new shop_script.weaponS { damage = 2, accuracy = 3, range = 2 },
			new shop_script.weaponS { damage = 3, accuracy = 4, range = 4 },
			new shop_script.weaponS { damage = 5, accuracy = 2, range = 1 },
		};
		s.panelInfo = part("info", s.gameObject);
		// Three rows of five pips each, in damage, accuracy, range order; describe reads them back
		// in the order they were added.
		foreach (var row in new[] { "damage", "accuracy", "range" })
		{
			var r = part(row, s.panelInfo);
			for (int i = 0; i < 5; i++)
			{
				part("pip", r).AddComponent<Image>();
			}
		}
		// Two separate sprites, so describe can tell lit from dull pips by reference.
		s.infoDull = new Sprite();
		s.infoBri = new Sprite();
		s.buyButton = part("buy", s.gameObject);
		s.buyText = part("price", s.buyButton).AddComponent<Text>();
		s.buyPanel = part("confirm", s.gameObject);
		// The confirm panel starts hidden, so describe shows no message until buy opens it.
		s.buyPanel.SetActive(false);
		s.buyMSG = part("message", s.buyPanel).AddComponent<Text>();
		s.myCash = part("cash", s.gameObject).AddComponent<Text>();
		s.listShop = new[] { s.gameObject, s.buyPanel };
		// Every object gets Awake before any gets Start, as in a loaded scene, so the analytics
		// manager and level selection are set up before the shop starts.
		foreach (var message in new[] { "Awake", "Start" })
		{
			foreach (var script in new Component[] { analytics, levels, s })
			{
				script.gameObject.SendMessage(message);
			}
		}
		return s;
	}

	// The shop as one line: cash, active weapons, pips (# lit, . dull), buy button, the open panel's message, and whether the shop is off.
	public static string describe(shop_script s)
	{
		// With 150 cash and an unowned pistol shown, this gives "150$ | pistol | damage ##...
		// accuracy ###.. range ##... | buy 100$".
		var line = s.myCash.text + " |";
		foreach (var weapon in s.listWeapons)
		{
			line += weapon.activeSelf ? " " + weapon.name : "";
		}
		line += " |";
		foreach (Transform row in s.panelInfo.transform)
		{
			line += " " + row.gameObject.name + " ";
			foreach (Transform pip in row)
			{
				var sprite = pip.GetComponent<Image>().sprite;
				// A pip holding neither sprite, such as one never set, shows as "?".
				line += sprite == s.infoBri ? "#" : sprite == s.infoDull ? "." : "?";
			}
		}
		line += s.buyButton.activeSelf ? " | buy " + s.buyText.text : " | owned";
		line += s.buyPanel.activeSelf ? " | " + s.buyMSG.text : "";
		return line + (s.gameObject.activeSelf ? "" : " | shop off");
	}

	// A small model: colliders, a part with a Rigidbody and a Joint, MeshRenderers with and without a collider.
	public static GameObject model(traverseALL.types_ mode)
	{
		var root = part("model", null);
		root.AddComponent<Collider>();
		var arm = part("arm", root);
		arm.AddComponent<Collider>();
		arm.AddComponent<Rigidbody>();
		arm.AddComponent<Joint>();
		var body = part("body", root);
		body.AddComponent<Collider>();
		body.AddComponent<Collider>();
		body.AddComponent<MeshRenderer>();
		var hat = part("hat", root);
		hat.AddComponent<MeshRenderer>();
		part("feather", hat).AddComponent<MeshRenderer>();
		// traverseALL is added last, after all five parts exist, so its Awake and Start see the
		// whole tree: model, arm, body, hat, feather, the order the tests count in.
		root.AddComponent<traverseALL>().whatDoYouWantToDo = mode;
		root.SendMessage("Awake");
		root.SendMessage("Start");
		return root;
	}

	public static void Main()
	{
		var s = load();
		Console.WriteLine(describe(s));
		for (string line; (line = Console.ReadLine()) != null;)
		{
			var command = line.Trim();
			// The prefix "traverse " is nine characters long, so the rest is the mode name; a name
			// that does not parse falls through to the switch, whose default prints the command
			// list.
			if (command.StartsWith("traverse ") && Enum.TryParse(command.Substring(9), out traverseALL.types_ mode))
			{
				foreach (var t in model(mode).transform.GetComponentsInChildren<Transform>())
				{
					var parts = Array.ConvertAll(t.GetComponents<Component>(), c => c.GetType().Name + (c is Collider k && k.isTrigger ? " (trigger)" : ""));
					Console.WriteLine(t.gameObject.name + ": " + string.Join(", ", parts));
				}
				continue;
			}
			switch (command)
			{
				case "left": s.left(); break;
				case "right": s.right(); break;
				case "buy": s.buyButtonFunc(); break;
				case "yes": s.buyButtonYes(); break;
				case "no": s.buyButtonNo(); break;
				case "video": s.watchVideo(); break;
				case "back": s.backButton(); break;
				case "play":
					s.PLAY_BUTTON();
					// The implicit bool checks show whether the analytics manager survived the
					// scene load and whether the load destroyed the shop.
					Console.WriteLine("scene " + SceneManager.GetActiveScene().name + " | analytics kept: " + (bool)GVAnalyticsManager.instance + " | menu gone: " + !s);
					return;
				default:
					Console.WriteLine("commands: left, right, buy, yes, no, video, back, play, traverse def|setColliders|testTraverser");
					continue;
			}
			Console.WriteLine(describe(s));
		}
	}
}
