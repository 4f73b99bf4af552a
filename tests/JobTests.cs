using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the example's scenes, then the rules they rest on. Each test opens a scene afresh
/// with the saved keys cleared and drives it as the example does.
/// </summary>
public class JobTests {

	/// <summary>
	/// Collects every console line of one test: scene loads, ad lines, opened pages and the quit
	/// line. Assertions search it as plain text.
	/// </summary>
	static StringWriter printed;

	/// <summary>
	/// The keys and the static flag are reset before Program.open, and the console is redirected
	/// before it too, so the scene's first Start sees fresh state and its load line lands in
	/// printed.
	/// </summary>
	static void start (int scene) {
		PlayerPrefs.DeleteAll();
		menucontroler.isaudio = false;
		printed = new StringWriter();
		System.Console.SetOut(printed);
		Program.open(scene);
	}

	/// <summary>
	/// Program.command answers "unknown command" when no active behaviour declares a public
	/// parameterless method of that name, so this also fails when a button's object is hidden.
	/// </summary>
	static void say (params string[] commands) {
		foreach(string command in commands)
			Assert.DoesNotContain("unknown", Program.command(command));
	}

	/// <summary>
	/// Each tap is a separate command, so each one presses mouse button 0 for exactly one frame.
	/// </summary>
	static string[] taps (int count) { return Enumerable.Repeat("tap", count).ToArray(); }
	/// <summary>
	/// Find sees only objects active in the hierarchy, so an object under a hidden parent counts as
	/// not shown, and so does a prefab.
	/// </summary>
	static bool shown (string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Searches Engine.objects directly, so the health of an enemy that has been deactivated can
	/// still be read.
	/// </summary>
	static int health (string enemy) { return Engine.objects.Find(o => o.name == enemy).GetComponent<dinoAI>().enemyhealth; }

	[Fact]
	public void play_stores_the_tutorial_key_and_opens_the_tutorial_until_it_is_done () {
		start(0);
		say("play");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(PlayerPrefs.HasKey("tutorial"));
		Assert.True(shown("One shot audio"));
		Assert.Contains("ad: interstitial", printed.ToString());
		PlayerPrefs.SetInt("tutorial", 1);
		// Program.open rather than start, so the tutorial key set by hand survives.
		Program.open(0);
		say("play");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void settings_open_and_return_and_escape_from_them_does_not_open_the_exit_box () {
		start(0);
		say("settingbtn");
		Assert.True(shown("settings box") && !shown("menu box"));
		say("settingbtnback");
		Assert.True(!shown("settings box") && shown("menu box"));
		say("settings", "back");
		Assert.True(shown("menu box"));
		say("settings", "esc");
		Assert.True(shown("menu box") && !shown("exit box"));
		say("settingbtn", "esc");
		Assert.True(shown("menu box") && !shown("exit box") && !shown("settings box"));
	}

	[Fact]
	public void sound_off_mutes_the_menu_and_every_later_scene_until_sound_on () {
		start(0);
		say("audioff");
		Assert.True(AudioListener.pause && shown("sound off icon") && !shown("sound on icon"));
		// Opening a scene sets AudioListener.pause to false, so a pause that is still on after the
		// load has to come from the new scene's own scripts on its first frame.
		say("load 3");
		Assert.True(AudioListener.pause);
		say("load 4");
		Assert.True(AudioListener.pause);
		say("load 0", "audioon");
		Assert.True(!AudioListener.pause && shown("sound on icon"));
	}

	[Fact]
	public void escape_opens_the_exit_box_no_closes_it_and_yes_quits () {
		start(0);
		say("esc");
		Assert.True(shown("exit box") && !shown("menu box"));
		say("no");
		Assert.True(!shown("exit box") && shown("menu box"));
		say("exit", "yes");
		Assert.Contains("the game quit", printed.ToString());
	}

	[Fact]
	public void rate_and_more_open_their_pages_and_store_loads_scene_2 () {
		start(0);
		say("rate", "more", "storebtn");
		Assert.Contains("opened https://play.google.com/store/apps/details", printed.ToString());
		Assert.Contains("opened https://play.google.com/store/apps/developer", printed.ToString());
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void each_level_button_loads_its_build_index_past_12_13_22_23_with_an_ad_up_to_level9 () {
		// The build indices for levels 1 to 20, skipping those ending in 2 or 3. For example,
		// level9 sits at 14 and level17 sits at 24.
		int[] index = { 4, 5, 6, 7, 8, 9, 10, 11, 14, 15, 16, 17, 18, 19, 20, 21, 24, 25, 26, 27 };
		for(int i = 1; i <= 20; i++) {
			start(3);
			leveklselection buttons = GameObject.Find("level buttons").GetComponent<leveklselection>();
			// Invoked by reflection, with no frame run, so the loading object can be checked
			// before the one-frame wait switches scenes.
			typeof(leveklselection).GetMethod("level" + i).Invoke(buttons, null);
			Assert.True(shown("loading"));
			say("wait 0.1");
			Assert.Equal(index[i - 1], Application.loadedLevel);
			Assert.Equal("level" + i, Application.loadedLevelName);
			Assert.True(shown("One shot audio"));
			Assert.Equal(i <= 9, printed.ToString().Contains("ad: interstitial"));
		}
	}

	[Fact]
	public void back_and_escape_leave_the_level_selection_for_the_menu () {
		start(3);
		say("gotomenu");
		Assert.Equal(0, Application.loadedLevel);
		start(3);
		say("esc");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void a_cleared_level_hides_the_lock_of_the_next_one_only () {
		for(int i = 1; i <= 7; i++) {
			start(3);
			PlayerPrefs.SetInt("level" + i, 1);
			// The key is set after the scene's first frame, so the locks have to follow it on a
			// later frame.
			say("wait 0.1");
			for(int lockof = 2; lockof <= 8; lockof++)
				Assert.Equal(lockof != i + 1, shown("Level" + lockof + " lock"));
		}
	}

	[Fact]
	public void the_hud_shows_targets_the_saved_reward_and_health () {
		start(4);
		PlayerPrefs.SetInt("reward", 100);
		say("wait 1");
		Assert.Equal("Target :0 / 3", GameObject.Find("target").GetComponent<Text>().text);
		Assert.Equal("100", GameObject.Find("reward").GetComponent<Text>().text);
		// Three enemies take 5 each per game second. Sums of 0.1 s steps may land just short of
		// the 1 s attack rate, so only a range is checked.
		Assert.InRange(playerraycast.instance.player_health, 1, 99);
		Assert.Equal(playerraycast.instance.player_health, GameObject.Find("health bar").GetComponent<Slider>().value);
	}

	[Fact]
	public void a_tap_fires_and_the_next_frame_hits_by_tag () {
		start(4);
		Assert.Contains(GUI.drawn, t => t.name == "crosshair");
		// The tap frame shows the muzzle flash. The hit lands on the next frame: robot1 goes from
		// 20 to 10 and spark clones appear for the "robot" tag.
		say("tap");
		Assert.True(shown("muzzle flash"));
		Assert.Equal(20, health("robot1"));
		say("wait 0.1");
		Assert.True(!shown("muzzle flash") && shown("sparks(Clone)"));
		Assert.True(GameObject.Find("player camera").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(10, health("robot1"));
		// Over the enemies' heads, onto the wall.
		playerraycast.instance.ray_y_offset = 40;
		// A ray rising 40/480 per unit forward would pass about 0.83 above robot1 (radius 0.5) at
		// z 10 and hit the wall (radius 5) about 4.2 up at z 50.
		say("tap", "wait 0.1");
		Assert.True(shown("dust(Clone)"));
		Assert.Equal(10, health("robot1"));
	}

	[Fact]
	public void a_dead_enemy_counts_once_and_leaves_while_the_living_hurt_the_player () {
		start(4);
		say("wait 1");
		Assert.InRange(playerraycast.instance.player_health, 1, 99);
		say(taps(4));
		say("wait 0.5");
		Assert.False(shown("robot1"));
		Assert.True(shown("blood(Clone)"));
		// Robot1 dies after two hits of 10. Soilder2 at 10 shows that a later shot went on to the
		// next enemy in line.
		Assert.Equal(10, health("soilder2"));
		say("wait 1");
		Assert.Equal(1, gamecontroler.instance.die_enemy);
		Assert.Equal("Target :1 / 3", GameObject.Find("target").GetComponent<Text>().text);
	}

	[Fact]
	public void all_targets_down_wins_adds_50_and_saves_the_clear () {
		start(4);
		PlayerPrefs.SetInt("reward", 100);
		say(taps(9));
		say("wait 1");
		Assert.True(shown("weldone") && !shown("player2"));
		Assert.True(GameObject.Find("mission camera").GetComponent<Camera>().enabled);
		Assert.False(Engine.objects.Find(o => o.name == "player camera").GetComponent<Camera>().enabled);
		Assert.Equal("maleIdle", GameObject.Find("civilian1").GetComponent<Animation>().playing);
		// The saved 100 plus 50.
		Assert.Equal(150, PlayerPrefs.GetInt("reward"));
		Assert.Contains("ad: unity video and interstitial", printed.ToString());
		say("wait 2");
		Assert.True(shown("mission complete") && !shown("weldone"));
		Assert.False(shown("level clear panel"));
		say("wait 3");
		Assert.True(shown("level clear panel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("level1"));
	}

	[Fact]
	public void health_at_0_removes_the_player_and_enemies_then_shows_game_over () {
		start(4);
		// At 15 damage per game second, 100 health runs out after about 6.7 s.
		say("wait 7.5");
		Assert.False(shown("player2") || shown("robot1") || shown("soilder2"));
		Assert.True(shown("ragdoll(Clone)"));
		Assert.False(shown("game over panel"));
		say("wait 5");
		Assert.True(shown("game over panel"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void pause_stops_time_and_hides_the_player_until_resumed () {
		start(4);
		say("esc");
		Assert.True(shown("pause panel") && !shown("player") && !shown("hud"));
		Assert.Equal(0, Time.timeScale);
		// OnGUI runs only on active objects, and drawn is cleared every frame, so hiding the
		// player leaves it empty.
		Assert.Empty(GUI.drawn);
		say("resumegame");
		Assert.True(!shown("pause panel") && shown("player2") && shown("hud"));
		Assert.Equal(1, Time.timeScale);
		say("pausebutton");
		Assert.True(shown("pause panel"));
		Assert.Contains("ad: heyzap", printed.ToString());
	}

	[Fact]
	public void panel_buttons_load_their_scenes () {
		start(5);
		say("retrygame");
		Assert.Equal(5, Application.loadedLevel);
		say("gotnext");
		Assert.Equal(6, Application.loadedLevel);
		say("gotEXPERT");
		Assert.Equal(1, Application.loadedLevel);
		start(5);
		say("gotmenu");
		Assert.Equal(0, Application.loadedLevel);
		// Loading a scene from a script does not reset the time scale, so the value 1 here comes
		// from the menu button's own script.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void the_ragdoll_removes_itself_3_seconds_after_it_starts () {
		start(4);
		playerraycast.instance.player_health = 0;
		say("wait 0.2");
		Assert.True(shown("ragdoll(Clone)"));
		say("wait 2.5");
		Assert.True(shown("ragdoll(Clone)"));
		say("wait 0.6");
		Assert.False(shown("ragdoll(Clone)"));
	}

	[Fact]
	public void a_pause_holds_a_pending_game_over_and_a_retry_resets_the_flags_and_time () {
		start(4);
		playerraycast.instance.player_health = 0;
		// At time scale 0 the game clock stands still, so ten seconds of waiting leave the timed
		// game over pending.
		say("wait 1", "esc", "wait 10");
		Assert.False(shown("game over panel"));
		say("resumegame", "wait 4.5");
		Assert.True(gamecontroler.isgameover);
		say("retrygame");
		Assert.False(gamecontroler.isgameover || gamecontroler.ispause);
		Assert.Equal(1, Time.timeScale);
		Assert.True(shown("player2") && !shown("game over panel"));
	}

	[Fact]
	public void no_shot_lands_off_target_or_unarmed () {
		start(4);
		// About 0.625 sideways per unit forward misses robot1 by over 6 at z 10 and the wall by
		// over 30 at z 50, so nothing is hit and no clone appears.
		playerraycast.instance.ray_x_offset = 300;
		say("tap", "wait 0.1");
		Assert.Equal(20, health("robot1"));
		Assert.DoesNotContain(Engine.objects, o => o.name.EndsWith("(Clone)"));
		playerraycast.instance.ray_x_offset = 0;
		// HeroCtrl sets hasgun only in its Start, so this value holds for the rest of the level.
		HeroCtrl.hasgun = false;
		say("tap", "wait 0.1");
		Assert.True(!shown("muzzle flash") && health("robot1") == 20);
		Assert.Empty(GUI.drawn);
	}
}
