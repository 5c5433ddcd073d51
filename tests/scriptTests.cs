/*
 * Drives the shop, the analytics manager, level loading and traverseALL through menuScene's
 * builders. Results are read from describe strings, saved PlayerPrefs values and console text
 * captured by output, which swaps Console's writer for a StringWriter around the action.
 */
using System;
using System.IO;
using System.Linq;
using CoverShooter;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts tested on the scene that example/ builds. The engine's state is static, so each test starts from none.
public class scriptTests
{
	/// <summary>
	/// The analytics manager outlives scene loads, so it is destroyed by hand first; the load then
	/// removes every other root object.
	/// </summary>
	public scriptTests()
	{
		if (GVAnalyticsManager.instance)
		{
			UnityEngine.Object.Destroy(GVAnalyticsManager.instance.gameObject);
		}
		SceneManager.LoadScene("menu");
		PlayerPrefs.DeleteAll();
	}

	static string output(Action action)
	{
		var writer = new StringWriter();
		Console.SetOut(writer);
		action();
		return writer.ToString();
	}

	/// <summary>
	/// Counts come per object in tree order model, arm, body, hat, feather, so {1,1,2,0,0} means
	/// one on model, one on arm and two on body.
	/// </summary>
	static int[] count<T>(GameObject root) => root.transform.GetComponentsInChildren<Transform>().Select(t => t.GetComponents<T>().Length).ToArray();

	[Fact]
	public void one_analytics_manager_starts_a_flurry_session()
	{
		var text = output(() => menuScene.load());
		var manager = GVAnalyticsManager.instance;
		Assert.Contains("Flurry log level All\nFlurry session FlurryiOSApiKey-value FlurryAndroidApiKey-value", text);
		var copy = new GameObject("copy").AddComponent<GVAnalyticsManager>();
		copy.gameObject.SendMessage("Awake");
		// The copy ends up destroyed and the first manager stays the instance, so only one manager
		// exists.
		Assert.False(copy);
		Assert.Same(manager, GVAnalyticsManager.instance);
		SceneManager.LoadScene("level1");
		Assert.True(manager);
	}

	[Fact]
	public void analytics_events_go_through_flurry()
	{
		Assert.Contains("Flurry event GameLaunch", output(() => menuScene.load()));
		Assert.Contains("Flurry event LevelWon", output(() => GVAnalyticsManager.instance.LogEvent("LevelWon")));
	}

	[Fact]
	public void shop_opens_on_the_first_weapon()
	{
		playerPrefz.setCash(150);
		Assert.Equal("150$ | pistol | damage ##... accuracy ###.. range ##... | buy 100$", menuScene.describe(menuScene.load()));
	}

	[Fact]
	public void browsing_wraps_round_at_both_ends()
	{
		playerPrefz.unlockThisGun(2);
		var s = menuScene.load();
		s.left();
		// Left from the first weapon wraps to index 2, the shotgun unlocked above, so it shows as
		// owned; two rights then go from 2 to 0 to 1, the rifle.
		Assert.Equal("0$ | shotgun | damage ##### accuracy ##... range #.... | owned", menuScene.describe(s));
		s.right();
		s.right();
		Assert.Equal("0$ | rifle | damage ###.. accuracy ####. range ####. | buy 250$", menuScene.describe(s));
	}

	[Fact]
	public void buying_takes_the_price_only_when_the_cash_is_there()
	{
		playerPrefz.setCash(90);
		var s = menuScene.load();
		s.buyButtonFunc();
		Assert.EndsWith("buy 100$ | Do you want to purchase this item for 100$?", menuScene.describe(s));
		s.buyButtonYes();
		// 90 is below the price, so deductCash refuses and both the cash and the lock stay as they
		// were.
		Assert.EndsWith("buy 100$ | Your current money is insufficient for this purchase!", menuScene.describe(s));
		Assert.Equal(90, playerPrefz.getCash());
		Assert.False(playerPrefz.gunIsUnlocked(0));
		s.buyButtonNo();
		Assert.EndsWith("buy 100$", menuScene.describe(s));
		playerPrefz.setCash(100);
		s.buyButtonFunc();
		// Exactly 100 is enough, because deductCash refuses only cash below the price, and it
		// leaves 0.
		s.buyButtonYes();
		Assert.Equal("0$ | pistol | damage ##... accuracy ###.. range ##... | owned", menuScene.describe(s));
		Assert.True(playerPrefz.gunIsUnlocked(0));
	}

	[Fact]
	public void back_turns_off_every_shop_panel()
	{
		var s = menuScene.load();
		s.buyButtonFunc();
		s.backButton();
		Assert.All(s.listShop, panel => Assert.False(panel.activeSelf));
	}

	[Fact]
	public void a_watched_video_gives_200()
	{
		playerPrefz.setCash(50);
		var s = menuScene.load();
		Assert.Contains("Showing video", output(s.watchVideo));
		// 50 plus the 200 reward is 250; the stub ad reports every video as finished.
		Assert.Equal(250, playerPrefz.getCash());
		Assert.Equal("250$", s.myCash.text);
	}

	[Fact]
	public void play_loads_the_level_and_keeps_the_analytics_manager()
	{
		var s = menuScene.load();
		var manager = GVAnalyticsManager.instance;
		s.PLAY_BUTTON();
		Assert.Equal("level1", SceneManager.GetActiveScene().name);
		Assert.True(manager);
		Assert.False(s);
		// The shop was an unkept root and the weapons were its children, so the load destroyed
		// them.
		Assert.False(s.listWeapons[0]);
	}

	[Fact]
	public void colliders_become_trigger_hit_zones()
	{
		var root = menuScene.model(traverseALL.types_.def);
		Assert.All(root.transform.GetComponentsInChildren<Collider>(), c => Assert.True(c.isTrigger));
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, count<Rigidbody>(root));
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, count<Joint>(root));
		Assert.Equal(new[] { 1, 1, 2, 0, 0 }, count<BodyPartHealth>(root));
	}

	[Fact]
	public void bare_mesh_renderers_get_mesh_colliders()
	{
		GameObject root = null;
		// Only hat and feather have a renderer without a collider, so two are reported and each
		// gets one MeshCollider.
		Assert.Equal("2", output(() => root = menuScene.model(traverseALL.types_.setColliders)).Trim());
		Assert.Equal(new[] { 0, 0, 0, 1, 1 }, count<MeshCollider>(root));
	}

	[Fact]
	public void traverser_counts_children_renderers_and_transforms()
	{
		var text = output(() => menuScene.model(traverseALL.types_.testTraverser));
		// Three children under model, three MeshRenderers and five transforms in the tree.
		Assert.Equal(new[] { "3", "3", "5" }, text.Split('\n', StringSplitOptions.RemoveEmptyEntries));
	}
}
