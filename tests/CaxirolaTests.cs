// Shaking, tapping and the scenery, through the Mode_A scene.
using UnityEngine;
using Xunit;

public class CaxirolaTests {

	// (x_difference / 2)^1.5 × MasterVolume, MasterVolume being the first volume slider / 10.
	[Theory]
	[InlineData(0, -1, 5, 0.17678)]
	[InlineData(0, -1, 10, 0.35355)]
	[InlineData(1, 0, 5, 0)]
	[InlineData(0, -0.02, 5, -1)]
	public void Shake_plays_an_intensity_clip_at_the_x_difference_volume (float x, float y, float slider, float volume) {
		// The action passed to Game.Start runs after the prefs are wiped and before Mode_A loads,
		// so the scene reads this slider value when it starts.
		Game.Start(() => PlayerPrefs.SetFloat("Volume", slider));
		Game.Play("tilt " + x + " " + y + " 0", "wait 0.05");
		AudioSource[] playing = Game.Playing("Intensity_1_");
		// A negative expected volume marks the cases where no clip may start at all, such as the
		// small tilt of -0.02; every other case needs exactly one playing source.
		Assert.Equal(volume < 0 ? 0 : 1, playing.Length);
		// For tilt y = -1 and slider 5, the expected 0.17678 is (1/2)^1.5 = 0.35355 times 5 / 10;
		// the check is to three decimal places.
		if (volume >= 0) Assert.Equal(volume, playing[0].volume, 3);
	}

	[Fact]
	public void Crowd_choirs_swell_with_a_long_shake_in_the_stadium_and_fade_out () {
		Game.Start();
		// The left arrow switches to stadium mode; the choirs only react there, as the beach test
		// below shows.
		Game.Tap(Game.Drawn("GUI/freccia_sx"));
		AudioSource choirs2 = GameObject.Find("Choirs2").audio, choirs3 = GameObject.Find("Choirs3").audio;
		// Thirty shake cycles of 0.2 s each give six seconds of shaking, which raises Choirs2
		// while Choirs3 stays silent.
		for (int i = 0; i < 30; i++) Game.Play("tilt 0 1 0", "wait 0.1", "tilt 0 0 0", "wait 0.1");
		Assert.True(choirs2.volume > 0);
		Assert.Equal(0, choirs3.volume);
		Assert.NotNull(Game.Drawn("GUI/persone"));
		// Another five seconds of shaking bring Choirs3 in as well.
		for (int i = 0; i < 25; i++) Game.Play("tilt 0 1 0", "wait 0.1", "tilt 0 0 0", "wait 0.1");
		Assert.True(choirs3.volume > 0);
		// With no shaking for 2.6 s, both choirs must be back at zero and the crowd image gone.
		Game.Play("wait 2.6");
		Assert.Equal(0, choirs2.volume + choirs3.volume);
		Assert.Null(Game.Drawn("GUI/persone"));
	}

	[Fact]
	public void Choirs_stay_silent_in_beach_mode () {
		Game.Start();
		for (int i = 0; i < 5; i++) Game.Play("tilt 0 1 0", "wait 0.1", "tilt 0 0 0", "wait 0.1");
		// Game.Start opens in beach mode, where shaking must not even start the choir timer.
		Assert.Equal(0, GameObject.Find("_Choirs").GetComponent<Choirs>().timer);
		Assert.Equal(0, GameObject.Find("Choirs2").audio.volume);
	}

	[Fact]
	public void Caxirola_jitters_about_its_start_while_shaken_and_wears_flag_1 () {
		Game.Start();
		Transform caxirola = GameObject.Find("Caxirola").transform;
		Assert.Equal("FlagsTexture/1", GameObject.Find("Corpo").renderer.material.mainTexture.name);
		Game.Play("tilt 0 -1 0", "wait 0.15");
		Vector3 p = caxirola.position;
		// The jitter bound is (1/5)^1.5 ≈ 0.0894 on each axis.
		float range = Mathf.Pow(1 / 5f, 1.5f);
		Assert.True(p.x != 0 || p.y != 0 || p.z != 0);
		Assert.True(Mathf.Abs(p.x) <= range && Mathf.Abs(p.y) <= range && Mathf.Abs(p.z) <= range);
		Game.Play("wait 0.3");
		// After 0.3 s more without shaking, the caxirola must be exactly at the origin again.
		Assert.Equal(Vector3.zero, caxirola.position);
	}

	[Fact]
	public void Tap_on_the_caxirola_plays_a_touch_sound () {
		Game.Start();
		Game.Play("tap 600 900");
		AudioSource touched = Assert.Single(Game.Playing("CaxiTouch"));
		// The hit is at x = y = 0.3125: 5 / 200 / 0.3125.
		Assert.Equal(0.08f, touched.volume, 4);
		Assert.InRange(touched.pitch, 0.99f, 1.01f);
	}

	[Fact]
	public void Caxirola_squashes_under_a_held_touch_and_ignores_misses_and_taps_under_a_popup () {
		Game.Start();
		Transform caxirola = GameObject.Find("Caxirola").transform;
		// Input.touches is set directly so that one stationary touch is held for a single 0.02 s
		// step; it is then cleared, so the 0.9 scale comes from the held touch alone.
		Input.touches = new[] { new Touch { phase = TouchPhase.Stationary, position = new Vector2(540, 960) } };
		Game.Play("wait 0.02");
		Input.touches = new Touch[0];
		Assert.Equal(0.9f, caxirola.localScale.x);
		// A tap at (100, 300) misses the caxirola, and the scale returns to 1.
		Game.Play("wait 0.02", "tap 100 300");
		Assert.Equal(1, caxirola.localScale.x);
		Game.Tap(Game.Drawn("GUI/info"));
		// The same point that plays CaxiTouch in the previous test must play nothing while the
		// info popup is open.
		Game.Play("tap 600 900");
		Assert.Empty(Game.Playing("CaxiTouch"));
	}

	[Fact]
	public void Scenery_bobs_turns_and_fits_the_camera () {
		Game.Start();
		Game.Tap(Game.Drawn("GUI/freccia_sx"));
		// Low starts at 0 and high at -1, so a sample replaces low only if it is below 0 and
		// replaces high only if it is above -1; 40 steps of 0.02 s cover 0.8 s.
		float low = 0, high = -1;
		for (int i = 0; i < 40; i++) {
			Game.Play("wait 0.02");
			low = System.Math.Min(low, GameObject.Find("Crowd").transform.position.z);
			high = System.Math.Max(high, GameObject.Find("Crowd").transform.position.z);
		}
		Assert.InRange(low, -0.5f, -0.45f);
		Assert.InRange(high, -0.05f, 0);
		Transform people = GameObject.Find("People").transform;
		// The 202 / 150 term appears in both heights; Cori3 moves People from -2 to 0.2 on top of
		// it.
		Assert.Equal(-2 + 202 / 150f, people.position.y, 4);
		GameObject.Find("Crowd").GetComponent<AnimCrowd>().Cori3();
		Assert.Equal(0.2f + 202 / 150f, people.position.y, 4);
		Assert.Equal(new Vector3(16.25f, 26, 1), GameObject.Find("Background").transform.localScale);
		Assert.Equal(10.4f, GameObject.Find("Glow").transform.localScale.x, 4);
		float turned = GameObject.Find("Glow").transform.eulerAngles.z;
		Game.Play("wait 1");
		// Glow must turn by -4° in one second, checked to one decimal place.
		Assert.Equal(turned - 4, GameObject.Find("Glow").transform.eulerAngles.z, 1);
		Game.Tap(Game.Drawn("GUI/freccia_dx"));
		// The right arrow goes back to beach mode, where Palm gets its own scale.
		Assert.Equal(0.975f, GameObject.Find("Palm").transform.localScale.x, 4);
	}

	[Fact]
	public void Gyroscope_turns_the_camera_and_the_caxirola_follows_within_its_limits () {
		Game.Start();
		Transform camera = GameObject.Find("Gyro Camera").transform, caxirola = GameObject.Find("Caxirola").transform;
		Game.Play("wait 0.95");
		// After 0.95 s the caxirola has tilted to between 9° and 10.5° about x.
		Assert.InRange(caxirola.eulerAngles.x, 9, 10.5f);
		Game.Play("gyro 0 0.6 0 0.8", "wait 0.05");
		// The gyro reading is multiplied by (0, 0, 1, 0), a half turn about z, and only the z and
		// x parts of the camera rotation are compared.
		Quaternion expected = new Quaternion(0, 0.6f, 0, 0.8f) * new Quaternion(0, 0, 1, 0);
		Assert.Equal(expected.z, camera.localRotation.z, 4);
		Assert.Equal(expected.x, camera.localRotation.x, 4);
		// The scrollbar on the right edge: a quarter of the way down is 90°.
		Game.Play("tap 1060 265");
		Assert.Equal(90, camera.parent.eulerAngles.y, 1);
		Assert.Equal(90, camera.parent.eulerAngles.x, 1);
		// Six seconds give the caxirola time to reach its target, or the limit on each axis.
		Game.Play("wait 6");
		// The target now reads (16.26, 180, 270): x is reached, y and z stop at +50 and -50.
		Assert.Equal(camera.rotation.eulerAngles.x, caxirola.eulerAngles.x, 1);
		Assert.Equal(50, caxirola.eulerAngles.y, 1);
		// A limit of -50° about z reads as 310 once Unity wraps the angle into 0 to 360.
		Assert.Equal(310, caxirola.eulerAngles.z, 1);
	}

	[Fact]
	public void Swipes_slide_the_slider_along_x_within_its_limits () {
		Game.Start();
		// Each frame's move counts once: 40 px × 0.05 / 3.5.
		Game.Play("swipe 500 1500 520 1500", "swipe 500 1500 520 1500");
		Assert.Equal(0.5714f, GameObject.Find("Slider").transform.localPosition.x, 3);
		// An 800 px swipe to the left would carry the slider far past its end, so x stops at the
		// lower limit of -1.4.
		Game.Play("swipe 900 1500 100 1500");
		Assert.Equal(-1.4f, GameObject.Find("Slider").transform.localPosition.x, 4);
	}
}
