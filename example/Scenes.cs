// The scenes "Loading" and "Mode_A", built in code as the host would load them: engine scenes are not written.
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Maps each scene name to its builder. Application.Frame runs the builder at the end of the
	/// frame in which LoadLevelAsync asked for that name, after the previous scene's objects are
	/// destroyed and its invokes and coroutines cleared.
	/// </summary>
	public static void Register () {
		Application.RegisterLevel("Loading", Loading);
		Application.RegisterLevel("Mode_A", ModeA);
	}

	static void Loading () {
		// AddComponent sends Awake at once, so Awake sees neither texture. Start runs in the next
		// frame and sees both.
		LoadLevel loader = new GameObject("Loading").AddComponent<LoadLevel>();
		loader.emptyProgressBar = new Texture2D { name = "emptyProgressBar" };
		loader.fullProgressBar = new Texture2D { name = "fullProgressBar" };
	}

	static void ModeA () {
		// The MainCamera tag is what Camera.main looks for. The gyro camera below has none, so it
		// is never returned as the main camera.
		GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
		mainCamera.transform.position = new Vector3(0, 0, -10);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<GUI_ModeB>();
		Test test = mainCamera.AddComponent<Test>();
		mainCamera.AddComponent<ConnectionCheck>();
		mainCamera.AddComponent<MiniGestureRecognizer>();
		mainCamera.AddComponent<AndroidThings>();
		mainCamera.AddComponent<CallAds>();
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();

		GameObject gyroCamera = new GameObject("Gyro Camera");
		gyroCamera.transform.position = new Vector3(0, 0, -10);
		gyroCamera.AddComponent<Camera>();
		gyroCamera.AddComponent<GyroCam>();

		GameObject caxirola = new GameObject("Caxirola");
		// This box collider is the only one built in the scene, so it is all that Physics.Raycast
		// can hit.
		caxirola.AddComponent<BoxCollider>().size = new Vector3(1, 3, 1);
		caxirola.AddComponent<CaxirolaShake>();
		caxirola.AddComponent<CaxirolaTouch>();
		caxirola.AddComponent<Rotater>().targetRotation = gyroCamera.transform;
		Child("Corpo", caxirola).AddComponent<Renderer>();
		Child("Manico", caxirola).AddComponent<Renderer>();

		new GameObject("_Choirs").AddComponent<Choirs>();
		Sound("Choirs2").Play();
		Sound("Choirs3").Play();
		for (int i = 1; i <= 4; i++) Sound("CaxiTouch" + i);
		// Reflection fills the Test fields Intensity_1_1 to Intensity_1_15 with these sound
		// objects. A name with no public field makes GetField return null, and SetValue then
		// throws.
		for (int i = 1; i <= 15; i++) typeof(Test).GetField("Intensity_1_" + i).SetValue(test, Sound("Intensity_1_" + i).gameObject);
		// These sources get no clip, so Play on them does nothing in the stub and they never show
		// as playing.
		for (int i = 1; i <= 9; i++) new GameObject("Song" + i).AddComponent<AudioSource>();

		GameObject modeA = new GameObject("ModeA");
		GameObject crowd = Child("Crowd", modeA);
		crowd.AddComponent<AnimCrowd>();
		Child("People", crowd).AddComponent<Renderer>();
		GameObject background = Child("Background", modeA);
		background.AddComponent<ScaleBackground>();
		background.AddComponent<Renderer>();
		GameObject glow = Child("Glow", modeA);
		glow.AddComponent<ScaleGlow>();
		glow.AddComponent<GlowRotate>();
		glow.AddComponent<Renderer>();

		GameObject modeB = new GameObject("ModeB");
		GameObject palm = Child("Palm", modeB);
		palm.AddComponent<ScalePalme>();
		palm.AddComponent<Renderer>();
		GameObject slider = Child("Slider", modeB);
		slider.AddComponent<SwipeInput>();
		slider.AddComponent<Renderer>();
	}

	/// <summary>
	/// New objects sit at the origin unrotated, and setting the parent keeps the world pose. The
	/// child's local pose therefore starts at zero as well.
	/// </summary>
	static GameObject Child (string name, GameObject parent) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// An audio source with a blank clip, where the scene would hold one.
	static AudioSource Sound (string name) {
		AudioSource source = new GameObject(name).AddComponent<AudioSource>();
		source.clip = new AudioClip { name = name };
		return source;
	}
}
