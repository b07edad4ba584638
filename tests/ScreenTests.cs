// The screens: modes, flags, volume, info, band, songs and the date check, through the Mode_A scene.
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests {

	[Fact]
	public void Arrows_switch_between_beach_and_stadium_where_the_left_one_opens_and_closes_the_flags () {
		Game.Start();
		// In beach mode the left arrow switches to stadium mode; in stadium mode the same arrow
		// opens and closes the flags panel, as the next taps show.
		Game.Tap(Game.Drawn("GUI/freccia_sx"));
		Assert.Equal(1, Game.Screen.modality);
		Assert.NotNull(GameObject.Find("ModeA"));
		Assert.Null(GameObject.Find("ModeB"));
		Assert.Contains("LogScreen Modalità stadio", Game.Output);
		Game.Tap(Game.Drawn("GUI/freccia_sx"));
		Assert.Equal(1, Game.Screen.flagsActive);
		Game.Tap(Game.Drawn("GUI/freccia_sx"));
		Assert.Equal(0, Game.Screen.flagsActive);
		// The right arrow returns to mode 2 and brings ModeB back.
		Game.Tap(Game.Drawn("GUI/freccia_dx"));
		Assert.Equal(2, Game.Screen.modality);
		Assert.NotNull(GameObject.Find("ModeB"));
		Assert.Contains("LogScreen Modalità spiaggia", Game.Output);
	}

	[Fact]
	public void Horizontal_swipes_above_the_band_open_flags_and_switch_modes_unless_a_popup_is_open () {
		Game.Start();
		// A 600 px swipe to the right at y = 700 acts like the left arrow.
		Game.Play("swipe 200 700 800 700");
		Assert.Equal(1, Game.Screen.modality);
		Game.Play("swipe 200 700 800 700");
		Assert.Equal(1, Game.Screen.flagsActive);
		// With the flags open, a swipe to the left closes them and leaves the mode unchanged.
		Game.Play("swipe 1000 700 300 700");
		Assert.Equal(0, Game.Screen.flagsActive);
		// A vertical swipe and a horizontal swipe lower down at y = 1600 both leave the mode as it
		// is.
		Game.Play("swipe 500 400 500 1000", "swipe 800 1600 200 1600");
		Assert.Equal(1, Game.Screen.modality);
		Game.Tap(Game.Drawn("GUI/info"));
		Game.Play("swipe 1000 700 300 700");
		Assert.Equal(1, Game.Screen.modality);
		// This tap closes the info popup, after which the same swipe to the left switches to beach
		// mode.
		Game.Play("tap 1050 500", "swipe 1000 700 300 700");
		Assert.Equal(2, Game.Screen.modality);
	}

	[Fact]
	public void A_picked_flag_dresses_the_caxirola_and_is_worn_at_the_next_start () {
		Game.Start();
		Game.Tap(Game.Drawn("GUI/freccia_sx"));
		Game.Tap(Game.Drawn("GUI/freccia_sx"));
		Game.Play("wait 0.5");
		// The panel slides in at 1000 px a second.
		Assert.InRange(Game.Drawn("Flags/1").rect.x, -570, -520);
		// The extra 0.7 s lets the panel finish sliding before a flag is tapped.
		Game.Play("wait 0.7");
		Game.Tap(Game.Drawn("Flags/6"));
		Assert.Equal(0, Game.Screen.flagsActive);
		Assert.Equal(6, PlayerPrefs.GetInt("CurrentFlag", 0));
		Assert.Equal("FlagsTexture/6", GameObject.Find("Manico").renderer.material.mainTexture.name);
		// Reloading the scene without Game.Start keeps the saved prefs, so the saved flag must
		// survive the restart.
		Application.LoadLevelAsync("Mode_A");
		Game.Play("wait 0.05");
		Assert.Equal("FlagsTexture/6", GameObject.Find("Corpo").renderer.material.mainTexture.name);
	}

	[Fact]
	public void Volume_sliders_set_and_save_the_volumes_and_close_3_s_after_the_last_touch () {
		Game.Start();
		Game.Tap(Game.Drawn("GUI/volume"));
		// The first slider lands at 7.5 and the second at 2.5, and both values are saved right
		// away.
		Game.Play("wait 0.05", "tap 756 1463", "tap 324 1650");
		Assert.Equal(7.5f, Game.Screen.volumeValue, 3);
		Assert.Equal(2.5f, Game.Screen.volumeValue2, 3);
		Assert.Equal(7.5f, PlayerPrefs.GetFloat("Volume", 0), 3);
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("Volume2", 0), 3);
		// The tap at 2 s restarts the 3 s countdown, so the popup is still open 2 s later and
		// closed 3.1 s after that last touch.
		Game.Play("wait 2", "tap 756 1463", "wait 2");
		Assert.Equal(1, Game.Screen.volumeActive);
		Game.Play("wait 1.1");
		Assert.Equal(0, Game.Screen.volumeActive);
		Application.LoadLevelAsync("Mode_A");
		Game.Play("wait 0.05");
		Assert.Equal(7.5f, Game.Screen.volumeValue, 3);
	}

	[Fact]
	public void Info_popup_opens_the_developer_page_and_closes_the_other_popups () {
		Game.Start();
		Game.Tap(Game.Drawn("GUI/volume"));
		// Right of the music slider, which reaches over the info button.
		Game.Play("tap 1030 1675");
		// Opening the info popup also closes the volume popup.
		Assert.Equal(1, Game.Screen.info_popup_active);
		Assert.Equal(0, Game.Screen.volumeActive);
		// A tap on the popup body opens the page and leaves the popup open.
		Game.Tap(Game.Drawn("GUI/info_popup"));
		Assert.Contains("OpenURL http://www.developer.example/", Game.Output);
		// The close button's lower part lies under the popup, which takes the touches there.
		Game.Play("tap 1050 500");
		Assert.Equal(0, Game.Screen.info_popup_active);
	}

	[Fact]
	public void Band_popup_opens_the_band_page_on_its_right_half_and_closes_on_its_left () {
		Game.Start();
		Game.Tap(Game.Drawn("GUI/norledor"));
		// Buttons with no background are taken in drawing order; the test treats the second one as
		// the right half.
		GUI.Drawn[] halves = GUI.drawn.Where(d => d.kind == "Button" && d.background == null).ToArray();
		Game.Tap(halves[1]);
		Assert.Contains("OpenURL http://www.band.example/", Game.Output);
		Game.Tap(halves[0]);
		Assert.Equal(0, Game.Screen.norledor_popup_active);
	}

	[Fact]
	public void Songs_play_pause_and_stop_from_the_track_list () {
		Game.Start();
		Game.Tap(Game.Drawn("GUI/track"));
		Game.Tap(GUI.drawn.First(d => d.text == "Bahia"));
		AudioSource song = GameObject.Find("Song3").audio;
		Assert.True(song.isPlaying);
		Assert.Equal("Songs/3", song.clip.name);
		Assert.Contains("LogScreen Canzone in esecuzione: Bahia", Game.Output);
		// While the song plays, the beach crowd moves within 0.1 s; once paused, it must stay
		// still.
		Assert.NotEqual(Game.Drawn("GUI/suonatori").rect.y, Bounce());
		Game.Tap(Game.Drawn("GUI/pausa"));
		Assert.False(song.isPlaying);
		Assert.Equal(Game.Drawn("GUI/suonatori").rect.y, Bounce());
		Game.Tap(Game.Drawn("GUI/play"));
		// Resuming plays the song at volume 0.5.
		Assert.Equal(0.5f, song.volume);
		// Tapping the playing title again stops it and sets song_active_number to -1.
		Game.Tap(GUI.drawn.First(d => d.text == "Bahia"));
		Assert.False(song.isPlaying);
		Assert.Equal(-1, Game.Screen.song_active_number);
	}

	// Where the beach crowd stands a tenth of a second later.
	static float Bounce () {
		Game.Play("wait 0.1");
		return Game.Drawn("GUI/suonatori").rect.y;
	}

	[Fact]
	public void After_the_expiry_date_the_game_starts_in_beach_mode_without_the_tutorial () {
		Game.Start();
		// The scene opened by Game.Start is in mode 2 and draws no tutorial image.
		Assert.Equal(2, Game.Screen.modality);
		Assert.Null(Game.Drawn("GUI/istruzioni"));
	}
}
