// Loading, the connection check, analytics, ads, quit, pause and the two helpers.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ServiceTests {

	[Fact]
	public void Loading_draws_its_progress_bar_and_loads_Mode_A_in_its_place () {
		Game.Start();
		Application.LoadLevelAsync("Loading");
		// Each Application.Frame call steps exactly one frame, so the asserts between calls see
		// the state after that frame.
		Application.Frame();
		Assert.NotNull(GameObject.Find("Loading"));
		Application.Frame();
		// On the second frame, the empty bar is drawn first and the full one after it, and the
		// Loading object is gone.
		Assert.Equal("emptyProgressBar", GUI.drawn[0].background);
		Assert.Equal("fullProgressBar", GUI.drawn[1].background);
		Assert.Null(GameObject.Find("Loading"));
		Application.Frame();
		Assert.NotNull(Game.Drawn("GUI/suonatori"));
	}

	[Fact]
	public void An_answer_to_the_connection_check_shows_the_plain_box () {
		Game.Start();
		Game.Play("wait 1.2");
		Assert.True(GameObject.Find("Main Camera").GetComponent<ConnectionCheck>().gotConnection);
		Assert.Contains("CONNECTION OK", Game.Output);
		// When connected, the centre box is drawn at y = 1718.
		Assert.Equal(1718, Game.Drawn("GUI/centrale").rect.y);
	}

	[Fact]
	public void A_refused_connection_check_shows_the_house_banner_that_opens_the_portfolio () {
		Game.Start(() => Game.proxyMode = "refuse");
		Game.Play("wait 1.2");
		// The 502 status line is printed first, followed on the next line by the failure message.
		Assert.Contains("502 Bad Gateway" + Environment.NewLine + "CONNECTION KO!", Game.Output);
		Game.Tap(Game.Drawn("GUI/banner_iphone"));
		Assert.Contains("OpenURL http://www.developer.example/portfolio/other-game/", Game.Output);
	}

	[Fact]
	public void A_stalled_connection_check_times_out_after_2_s () {
		Game.Start(() => Game.proxyMode = "stall");
		Game.Play("wait 1.8");
		// At 1.8 s the stalled check has not given up yet; by 2.1 s it has.
		Assert.DoesNotContain("NO CONNECTION!", Game.Output);
		Game.Play("wait 0.3");
		Assert.Contains("NO CONNECTION!", Game.Output);
		Assert.False(GameObject.Find("Main Camera").GetComponent<ConnectionCheck>().gotConnection);
	}

	[Fact]
	public void Pause_saves_the_prefs_and_resume_restarts_the_connection_cycle_without_doubling () {
		Game.Start();
		string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		// The prefs file is deleted first, so the assertion sees only what the pause writes;
		// Volume=5 is the first slider's starting value.
		File.Delete(file);
		Game.Play("wait 1", "pause");
		Assert.Contains("Volume=5", File.ReadAllLines(file));
		Game.Play("resume", "wait 0.5");
		// Two requests must have been made by half a second after the resume.
		Assert.Equal(2, Game.requests);
		// The first cycle's check at 28 s is gone; the new one comes 28 s after the resume.
		Game.Play("wait 27.3");
		Assert.Equal(2, Game.requests);
		// The resume was 27.8 s ago at this point, just short of the new cycle's 28 s mark; half a
		// second later the third request arrives.
		Game.Play("wait 0.5");
		Assert.Equal(3, Game.requests);
	}

	[Fact]
	public void Analytics_get_the_device_at_2_s_and_the_time_played_every_240_s () {
		Game.Start();
		Game.Play("wait 2");
		Assert.Contains("LogScreen " + SystemInfo.deviceModel + " - " + SystemInfo.operatingSystem + " - English", Game.Output);
		// At 239 s the time-played line must not be printed yet; after 240.1 s it must be.
		Game.Play("wait 237");
		Assert.DoesNotContain("Sono nell'app da", Game.Output);
		Game.Play("wait 1.1");
		Assert.Contains("Sono nell'app da", Game.Output);
	}

	[Fact]
	public void Ads_are_initialised_then_asked_for_a_banner_at_top_centre () {
		Game.Start();
		// Initialisation and the banner request must appear on consecutive output lines, in that
		// order.
		Assert.Contains("AdMobAndroid.init ca-app-pub-0000000000000000/0000000000" + Environment.NewLine + "AdMobAndroid.createBanner BANNER TopCenter", Game.Output);
	}

	[Fact]
	public void Escape_quits_and_quality_level_1_is_set_at_start () {
		Game.Start();
		Assert.Contains("quality level 1", Game.Output);
		// Escape leads to Quit within 0.1 s and clears Application.isPlaying.
		Game.Play("key Escape", "wait 0.1");
		Assert.Contains("Quit", Game.Output);
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void Low_pass_filter_seeds_with_init_then_blends_with_the_buffer () {
		LowPassFilter filter = new GameObject("Filter").AddComponent<LowPassFilter>();
		float buffer = 0;
		// With init true, the input seeds the buffer and is returned as it is.
		Assert.Equal(10, filter.lowPassFilter(10, ref buffer, 0.2f, true));
		Assert.Equal(10, buffer);
		// Without init, 0 is blended into the buffer of 10 with factor 0.2: 0.8 × 10 + 0.2 × 0 =
		// 8.
		Assert.Equal(8, filter.lowPassFilter(0, ref buffer, 0.2f, false), 4);
		Assert.Equal(8, buffer, 4);
	}

	[Fact]
	public void Debugga_clears_the_saved_flag_before_any_start () {
		Game.Start(() => PlayerPrefs.SetInt("CurrentFlag", 5));
		Assert.Equal("FlagsTexture/5", GameObject.Find("Corpo").renderer.material.mainTexture.name);
		Application.LoadLevelAsync("Mode_A");
		Application.Frame();
		// Debugga is added after one frame of the new load and before the scene's 0.05 s step, and
		// the flag falls back to 1.
		new GameObject("Debug").AddComponent<Debugga>();
		Game.Play("wait 0.05");
		Assert.Equal("FlagsTexture/1", GameObject.Find("Corpo").renderer.material.mainTexture.name);
	}
}
