// One short test for each feature of the game, through the host's scenes and typed input.
using UnityEngine;
using Xunit;

public class FeatureTests : Game
{
	[Fact]
	public void Start_keeps_the_screen_awake_plays_the_intro_starts_analytics_and_the_menu_music()
	{
		Assert.Equal("MenuScene", Scene);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Contains("movie LOGO_INTRO.mp4", log.ToString());
		Assert.Contains("onStartSession", log.ToString());
		Assert.True(Music(0).isPlaying);
	}

	[Fact]
	public void Gui_menu_play_opens_the_first_cutscene_once_then_the_level_map()
	{
		Do("click 200 180");
		Assert.Equal("MenuScene", Scene);
		Do("click 200 180");
		Assert.Equal("CutScene1-1", Scene);
		Load("MenuScene");
		Do("click 200 180\nclick 200 180");
		Assert.Equal("LevelMap01", Scene);
	}

	[Fact]
	public void Menu_buttons_play_the_second_galaxy_once_it_is_unlocked_and_open_records()
	{
		PlayerPrefs.SetInt(Constants.SAVE_CUTSCENE01_VIEWED, Constants.TRUE);
		PlayerPrefs.SetFloat("World01-Level10-score", 25);
		Do("click 800 250");
		Assert.Equal("LevelMap02", Scene);
		Load("MenuScene");
		Do("click 800 400");
		Assert.Equal("Records-World01", Scene);
	}

	[Fact]
	public void Cutscenes_play_their_music_go_on_and_the_last_one_restarts_or_goes_home()
	{
		Load("CutScene1-1");
		Assert.True(Music(1).isPlaying);
		Assert.False(Music(0).isPlaying);
		Do("click 850 680");
		Assert.Equal("LevelMap01", Scene);
		Load("CutScene3-1");
		Do("click 780 240");
		Assert.Equal("Scene1", Scene);
		Load("CutScene3-1");
		Do("click 260 560");
		Assert.Equal("MenuScene", Scene);
	}

	[Fact]
	public void Level_map_shows_medals_joins_unlocked_levels_and_starts_a_level_through_loading()
	{
		PlayerPrefs.SetFloat("World01-Level01-score", 12);
		PlayerPrefs.SetFloat("World01-Level02-score", 5);
		PlayerPrefs.SetFloat("World01-Level03-score", 35);
		Load("LevelMap01");
		Assert.Equal("silver", Texture("Level 1"));
		Assert.Equal("gold", Texture("Level 2"));
		Assert.Equal("bronze", Texture("Level 3"));
		Assert.Equal("incomplete", Texture("Level 4"));
		// Level 3 won within its own bronze time unlocks level 4: the lines reach it.
		Assert.NotNull(Find("canvas2"));
		Assert.Null(Find("canvas3"));
		Do("click 145 362");
		Assert.Equal("Loading", Scene);
		Do("wait 104");
		Assert.Equal("World01-Level01", Scene);
	}

	[Fact]
	public void Loading_shows_the_level_tip_then_loads_the_level_after_the_minimum_time()
	{
		string[] tips = Resource("tips.txt");
		MenuController.GetInstance().LoadScene("World01-Level03");
		Do("wait 1");
		Assert.Equal(tips[2], Text("TipText"));
		Do("wait 99");
		Assert.Equal("Loading", Scene);
		Do("wait 4");
		Assert.Equal("World01-Level03", Scene);
		MenuController.GetInstance().LoadScene("World02-Level04");
		Do("wait 1");
		Assert.Contains(Text("TipText"), tips);
	}

	[Fact]
	public void Catching_every_star_within_the_bronze_time_wins_saves_the_time_and_next_plays_on()
	{
		PlayLevel("1", "1");
		Do("hold UpArrow 150");
		Assert.True(Drawn("Victory"));
		Assert.True(Drawn("gold"));
		Assert.Equal("3/3", Label("3/").text);
		Assert.Matches(@"^Your Time = \d+:\d\d$", Label("Your Time").text);
		Assert.Matches(@"^\d\d:\d\d:\d\d$", Label("00:").text);
		Assert.Equal(Controller.GetLevelTime(), PlayerPrefs.GetFloat("World01-Level01-score"));
		Do("click 300 600\nwait 104");
		Assert.Equal("World01-Level02", Scene);
	}

	[Fact]
	public void Stars_caught_after_the_bronze_time_lose_and_retry_restarts_the_level()
	{
		PlayLevel("1", "1");
		Do("wait 1000\nhold UpArrow 150");
		Assert.True(Drawn("Try Again"));
		Assert.False(Drawn("Victory"));
		// A caught star fades out over 3 s, and Retry shows it whole again.
		Material star = Find("Star 3").renderer.material;
		Assert.InRange(star.color.a, 0.5f, 0.99f);
		Do("wait 150");
		Assert.Equal(0, star.color.a);
		Do("click 300 350\nwait 1");
		Assert.Equal(1, star.color.a);
		Assert.False(MenuIngamePopup.showTryAgainScreen);
		Assert.True(Controller.isCountDownActive());
		Assert.Equal(3, Controller.GetNumberOfLiveStars());
		Assert.Equal(new Vector3(0, 0, -8), Find("Player").transform.position);
	}

	[Fact]
	public void Pause_stops_time_and_resumes_restarts_or_goes_home()
	{
		PlayLevel("1", "1");
		Do("wait 50\npress P");
		Assert.True(Drawn("Paused"));
		float time = Controller.GetLevelTime();
		Do("wait 50");
		Assert.Equal(time, Controller.GetLevelTime());
		Do("click 650 190\nwait 10");
		Assert.True(Controller.GetLevelTime() > time);
		Do("click 512 40\nclick 650 300");
		Assert.Equal(0, Controller.GetLevelTime());
		Assert.Equal(1, Time.timeScale);
		Do("press Escape\nclick 650 440\nwait 1");
		Assert.Equal("Loading", Scene);
		Do("wait 104");
		Assert.Equal("MenuScene", Scene);
	}

	[Fact]
	public void Tick_bites_a_ship_that_comes_near_and_a_bird_frees_it()
	{
		PlayLevel("1", "1");
		Do("hold RightArrow 25\nhold UpArrow 60\nwait 120");
		GameObject player = Find("Player");
		Assert.True(Controller.IsTickBitingPlayer());
		Assert.Equal(player.transform, Find("Tick").transform.parent);
		player.transform.position = Find("Bird").transform.position;
		Do("wait 2");
		Assert.False(Controller.IsTickBitingPlayer());
		Assert.Null(Find("Tick"));
		Assert.NotEqual(new Vector3(0, 0, -8), player.transform.position);
	}

	[Fact]
	public void Options_change_volumes_and_reset_data_only_after_yes()
	{
		PlayerPrefs.SetFloat("World01-Level01-score", 12);
		Load("Options");
		Do("click 274 200\nclick 274 200\nwait 1");
		Assert.Equal(4, SoundManager.GetInstance().GetBGMGlobalVolume());
		Assert.Equal("gauge4", Texture("Music"));
		Do("click 512 520\nclick 624 384");
		Assert.Equal(12, PlayerPrefs.GetFloat("World01-Level01-score"));
		Do("click 512 520\nclick 400 384");
		Assert.Equal(0, PlayerPrefs.GetFloat("World01-Level01-score"));
		Do("click 150 680");
		Assert.Equal("MenuScene", Scene);
	}

	[Fact]
	public void Records_show_best_times_slide_change_galaxy_and_a_row_plays_and_comes_back()
	{
		PlayerPrefs.SetFloat("World01-Level01-score", 3.0625f);
		PlayerPrefs.SetFloat("World01-Level02-score", 30);
		Load("Records-World01");
		Assert.Equal("03:06", Text("Row 1 record"));
		Assert.Equal("15:00", Text("Row 2 record"));
		Assert.Equal("30:00", Text("Row 2 time"));
		Assert.False(Find("Row 3").collider.enabled);
		Do("click 850 400\nwait 20");
		Assert.True(Find("Row 1").transform.position.x > 1000);
		Assert.True(Find("Row 6").transform.position.x > -400);
		Do("click 850 400\nwait 20");
		Assert.True(Find("Row 1").transform.position.x < 0);
		Do("click 155 234\nwait 104\nwait 150\npress V\nclick 300 600\nwait 104");
		Assert.Equal("Records-World01", Scene);
		Do("click 850 600");
		Assert.Equal("Records-World02", Scene);
	}

	[Fact]
	public void Extra_challenge_shows_its_best_time_and_wins_on_the_last_star_at_any_time_without_medal()
	{
		PlayerPrefs.SetFloat("Extra-Level01-score", 12.0625f);
		Load("ExtraChallenges");
		Assert.Equal("12:06", Text("Extra 1 time"));
		Do("click 512 350\nwait 104\nwait 150");
		Assert.Equal("Extra-Level01", Scene);
		Do("wait 1500\nhold UpArrow 150");
		Assert.True(Drawn("Victory"));
		Assert.False(Drawn("gold") || Drawn("silver") || Drawn("bronze"));
		Do("click 300 600\nwait 104");
		Assert.Equal("ExtraChallenges", Scene);
	}

	[Fact]
	public void Help_scrolls_a_line_for_each_drag_of_the_help_box_height_and_goes_back()
	{
		string[] lines = Resource("help.txt");
		Load("Help");
		float firstLineY = Label(lines[0]).rect.y;
		Do("touch 512 500 2\ntouch 512 200 2\nwait 10");
		Assert.Null(Label(lines[0]));
		GUI.Drawn first = GUI.drawn.Find(d => d.kind == "Label" && d.text != "Help");
		Assert.Equal(lines[1], first.text);
		Assert.Equal(firstLineY, first.rect.y);
		Find("Help").GetComponent<MenuHelp>().displayAll = true;
		Do("wait 1");
		Assert.Equal(firstLineY, Label(lines[1]).rect.y);
		Do("click 100 700");
		Assert.Equal("MenuScene", Scene);
	}

	[Fact]
	public void Escape_goes_to_the_back_scene_or_quits_and_ends_the_session()
	{
		Load("LevelMap01");
		Do("press Escape\nwait 1");
		Assert.Equal("MenuScene", Scene);
		// The game controller, alive since the map, takes Escape as pause too: the menu must not stay paused.
		Assert.Equal(1, Time.timeScale);
		Do("press Escape");
		Assert.True(Engine.quit);
		Assert.Contains("onEndSession", log.ToString());
	}

	[Fact]
	public void Sound_effects_and_music_play_stop_pause_and_the_menu_turns_sound_off_and_on()
	{
		SoundManager sound = SoundManager.GetInstance();
		sound.PlaySfx(SoundManager.SFX_FIREWORKS);
		Assert.True(Effect(SoundManager.SFX_FIREWORKS).isPlaying);
		sound.StopAllSfx();
		Assert.False(Effect(SoundManager.SFX_FIREWORKS).isPlaying);
		sound.PauseBGM();
		Assert.True(Music(0).paused);
		sound.SetSfxVolume(3);
		MenuController.GetInstance().EnableSound(false);
		Assert.Equal(0, Music(0).volume);
		Assert.False(MenuController.GetInstance().IsSoundEnabled());
		MenuController.GetInstance().EnableSound(true);
		Assert.Equal(0.5f, Effect(0).volume);
		Assert.Equal(1, Music(0).volume);
	}

	[Fact]
	public void Level_manager_keeps_unlock_states_and_a_world_is_cleared_once_none_is_merely_unlocked()
	{
		LevelManager levels = new LevelManager();
		Assert.True(levels.IsWorldCleared(0));
		levels.SetUnlockState(0, 3, LevelManager.UNLOCK_STATE_UNLOCKED);
		Assert.Equal(LevelManager.UNLOCK_STATE_UNLOCKED, levels.GetUnlockState(0, 3));
		Assert.False(levels.IsWorldCleared(0));
		Assert.True(levels.IsWorldCleared(1));
		levels.SetUnlockState(0, 3, LevelManager.UNLOCK_STATE_GOLD);
		Assert.True(levels.IsWorldCleared(0));
	}
}
