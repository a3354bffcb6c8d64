// The rules that the features rest on: medals, unlocking, time limits, volumes, level order, orbits and hazards.
using UnityEngine;
using Xunit;

public class MedalAndUnlockRules : Game
{
	[Fact]
	public void Level_map_medal_is_won_strictly_under_each_time()
	{
		MenuController menu = MenuController.GetInstance();
		// Gold is under 10, silver under 15 and bronze under 20; a score of 0 counts as no medal.
		float[] scores = { 0, 9.99f, 10, 15, 19.99f, 20 };
		int[] medals = { 0, 3, 2, 1, 1, 0 };
		for (int i = 0; i < scores.Length; i++)
		{
			PlayerPrefs.SetFloat("World01-Level01-score", scores[i]);
			Assert.Equal(medals[i], menu.getNumberOfMedal(1, 1));
		}
	}

	[Fact]
	public void Victory_medal_follows_the_level_time_and_V_wins_at_once()
	{
		PlayLevel("1", "1");
		// At 0.02 s a frame, 550 frames is 11 s: past gold's 10 but under silver's 15.
		Do("wait 550\npress V");
		Assert.True(Drawn("Victory"));
		Assert.True(Drawn("silver"));
	}

	[Fact]
	public void A_level_unlocks_once_the_previous_one_is_won_within_its_bronze_time()
	{
		Assert.True(Util.isLevelUnlock(1, 1));
		Assert.False(Util.isLevelUnlock(1, 2));
		// Unlocking accepts a time equal to bronze (20), while a medal needs to be strictly under
		// it.
		PlayerPrefs.SetFloat("World01-Level01-score", 20);
		Assert.True(Util.isLevelUnlock(1, 2));
		PlayerPrefs.SetFloat("World01-Level01-score", 20.5f);
		Assert.False(Util.isLevelUnlock(1, 2));
		Assert.False(Util.isGalaxyUnlock(2));
		// Winning the tenth level of galaxy 1 opens both galaxy 2 and its first level.
		PlayerPrefs.SetFloat("World01-Level10-score", 30);
		Assert.True(Util.isLevelUnlock(2, 1));
		Assert.True(Util.isGalaxyUnlock(2));
		Assert.True(Util.isGalaxyUnlock(1));
		// A later galaxy's first level waits for the galaxy just before it.
		Assert.False(Util.isLevelUnlock(3, 1));
	}

	[Fact]
	public void Medal_times_are_zero_outside_the_galaxies()
	{
		Assert.Equal(10, Util.getGoldTime(1, 1));
		Assert.Equal(99, Util.getBronzeTime(2, 8));
		Assert.Equal(0, Util.getBronzeTime(0, 0));
		Assert.Equal(0, Util.getSilverTime(3, 1));
		Assert.Equal(0, Util.getGoldTime(1, 11));
	}
}

public class LevelRules : Game
{
	[Fact]
	public void Hud_time_turns_gold_silver_bronze_then_red()
	{
		PlayLevel("1", "1");
		Color gold = Label("00:").color;
		// 550 frames is 11 s (silver), 800 is 16 s (bronze) and 1050 is 21 s, past bronze.
		Do("wait 550");
		Color silver = Label("00:").color;
		Do("wait 250");
		Color bronze = Label("00:").color;
		Do("wait 250");
		Assert.Equal(new Color(1, 0, 0).ToString(), Label("00:").color.ToString());
		Assert.Equal(new Color(1, 0.73f, 0.19f).ToString(), gold.ToString());
		Assert.Equal(new Color(0.67f, 0.67f, 0.67f).ToString(), silver.ToString());
		Assert.Equal(new Color(0.82f, 0.26f, 0.19f).ToString(), bronze.ToString());
	}

	[Fact]
	public void Level_is_lost_only_past_bronze_time_plus_the_end_time_and_home_goes_to_the_menu()
	{
		PlayLevel("1", "1");
		// 2990 frames is 59.8 s and 3010 is 60.2 s, so the loss falls between them.
		Do("wait 2990");
		Assert.False(Drawn("Try Again"));
		Do("wait 20");
		Assert.True(Drawn("Try Again"));
		// The click lands on the home button; 104 frames lets the menu load.
		Do("click 300 480\nwait 104");
		Assert.Equal("MenuScene", Scene);
		// The loss is handled once, and the menu is left without a Try Again pending.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(log.ToString(), "game over"));
		Assert.False(MenuIngamePopup.showTryAgainScreen);
	}

	[Fact]
	public void Braking_slows_the_ship_whichever_way_it_heads()
	{
		PlayLevel("1", "1");
		Rigidbody ship = Find("Player").rigidbody;
		// A heading of 270° checks that braking doesn't depend on facing the default way.
		ship.transform.rotation = Quaternion.Euler(0, 270, 0);
		Do("hold UpArrow 60");
		float speed = ship.velocity.magnitude;
		Do("hold DownArrow 25");
		Assert.True(ship.velocity.magnitude < 0.8f * speed);
	}

	[Fact]
	public void Next_level_after_the_tenth_plays_the_galaxy_cutscene()
	{
		Controller.PlayLevel("1", "3");
		Controller.PlayNextLevel();
		Assert.Equal("World01-Level04", MenuController.GetInstance().GetSceneToLoad());
		Controller.PlayLevel("1", "10");
		Controller.PlayNextLevel();
		Assert.Equal("CutScene2-1", MenuController.GetInstance().GetSceneToLoad());
		Assert.Equal(2, Controller.getCurrentWorld());
		Controller.PlayLevel("2", "10");
		Controller.PlayNextLevel();
		Assert.Equal("CutScene3-1", MenuController.GetInstance().GetSceneToLoad());
	}
}

public class HazardRules : Game
{
	/// <summary>
	/// Every hazard test starts in level 1-1 after the countdown.
	/// </summary>
	public HazardRules() { PlayLevel("1", "1"); }

	[Fact]
	public void A_planet_captures_the_ship_into_orbit_until_thrust_frees_it()
	{
		OrbitMovement orbit = Find("Player").GetComponent<OrbitMovement>();
		Do("hold RightArrow 25\nhold UpArrow 60\nwait 150");
		Assert.True(orbit.enabled);
		Assert.Equal(Find("Planet"), orbit.GetPlanet());
		Vector3 before = Find("Player").transform.position;
		Do("wait 20");
		Assert.NotEqual(before, Find("Player").transform.position);
		Do("hold UpArrow 40");
		Assert.False(orbit.enabled);
	}

	[Fact]
	public void A_ship_orbiting_the_sun_loses_when_it_explodes()
	{
		Do("hold LeftArrow 25\nhold UpArrow 60\nwait 300");
		Assert.Equal(Find("Sun"), Find("Player").GetComponent<OrbitMovement>().GetPlanet());
		Assert.False(Drawn("Try Again"));
		Do("wait 250");
		Assert.Equal(Color.red.ToString(), Find("Sun").renderer.material.color.ToString());
		Assert.True(Drawn("Try Again"));
	}

	[Fact]
	public void The_tick_follows_its_jump_spot_to_the_planet_and_orbits_it()
	{
		OrbitMovement orbit = Find("Tick").GetComponent<OrbitMovement>();
		Assert.True(orbit.enabled);
		Assert.Equal(Find("Planet"), orbit.GetPlanet());
	}

	[Fact]
	public void A_ship_bitten_for_150_seconds_or_meeting_a_bird_without_tick_restarts()
	{
		GameObject player = Find("Player");
		player.transform.position = Find("Bird").transform.position;
		Do("wait 2");
		// A restart puts the ship back at its start spot (0, 0, -8).
		Assert.Equal(new Vector3(0, 0, -8), player.transform.position);
		player.transform.position = Find("Tick").transform.position + new Vector3(-2, 0, 0);
		Do("wait 10");
		Assert.True(Controller.IsTickBitingPlayer());
		// The seconds left on the bite, divided by 0.02 s a frame, give the frames until the
		// restart; waiting 5 short and then 10 more brackets it.
		int frames = (int)(Field<float>(Controller, "tickCounter") / 0.02f);
		Do("wait " + (frames - 5));
		Assert.True(Controller.IsTickBitingPlayer());
		Do("wait 10");
		Assert.False(Controller.IsTickBitingPlayer());
		Assert.Equal(new Vector3(0, 0, -8), player.transform.position);
	}

	[Fact]
	public void A_bite_outlasting_a_won_level_leaves_its_victory_as_it_is()
	{
		Find("Player").transform.position = Find("Tick").transform.position + new Vector3(-2, 0, 0);
		Do("wait 10\npress V");
		float time = Controller.GetLevelTime();
		// 7600 frames is 152 s, just past the 150-second bite.
		Do("wait 7600");
		Assert.True(Drawn("Victory"));
		Assert.False(Controller.isCountDownActive());
		Assert.Equal(time, Controller.GetLevelTime());
	}

	[Fact]
	public void The_npc_spaceship_takes_five_seconds_off_but_not_below_zero()
	{
		GameObject player = Find("Player"), npc = Find("NPC spaceship");
		Do("wait 400");
		player.transform.position = npc.transform.position;
		Do("wait 1");
		// After 8 s (400 frames), taking 5 leaves 3; the extra frame allows up to 3.1.
		Assert.InRange(Controller.GetLevelTime(), 3, 3.1f);
		// Moving away and back makes the ship meet the npc again.
		player.transform.position = new Vector3(0, 0, -8);
		Do("wait 1");
		player.transform.position = npc.transform.position;
		Do("wait 1");
		// 3 minus 5 stops at zero.
		Assert.True(Controller.GetLevelTime() < 0.05f);
	}

	[Fact]
	public void Stars_and_satellites_face_the_camera()
	{
		Do("wait 1");
		foreach (string name in new[] { "Satellite", "Star 3" })
		{
			Transform t = Find(name).transform;
			Vector3 toCamera = (Camera.main.transform.position - t.position).normalized;
			Assert.True(Vector3.Distance(t.rotation * Vector3.forward, toCamera) < 0.01f);
		}
	}
}

public class VolumeRules : Game
{
	[Fact]
	public void Volumes_stay_within_zero_and_six()
	{
		SoundManager sound = SoundManager.GetInstance();
		// 7 is held to 6, and -1 also reads back as 6.
		sound.SetSfxVolume(7);
		sound.SetBGMVolume(-1);
		Assert.Equal(6, sound.GetSfxGlobalVolume());
		Assert.Equal(6, sound.GetBGMGlobalVolume());
		sound.SetSfxVolume(0);
		Assert.Equal(0, Effect(0).volume);
		Load("Options");
		// This click raises the effects volume one step, from 0 to 1.
		Do("click 750 350");
		Assert.Equal(1, sound.GetSfxGlobalVolume());
	}
}
