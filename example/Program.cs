// The host's part and no more: it registers the scenes, starts with "Loading", and plays frames between the lines
// of an input script read from standard input, as the phone would. Points are pixels from the top left.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main () {
		Scenes.Register();
		Application.LoadLevelAsync("Loading");
		string line;
		while (Application.isPlaying && (line = Console.ReadLine()) != null) {
			Play(line);
		}
		PlayerPrefs.Save();
	}

	// wait S, tilt X Y Z, tap X Y, swipe X1 Y1 X2 Y2, gyro X Y Z W, key NAME, pause, resume, screen.
	public static void Play (string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] n = word.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
		switch (word.FirstOrDefault()) {
		case "wait":
			Frames(Mathf.RoundToInt(n[0] * 60));
			break;
		case "tilt":
			Input.acceleration = new Vector3(n[0], n[1], n[2]);
			break;
		case "gyro":
			Input.gyro.attitude = new Quaternion(n[0], n[1], n[2], n[3]);
			break;
		case "key":
			Input.keysDown.Add(Enum.Parse<KeyCode>(word[1]));
			break;
		case "pause":
		case "resume":
			Application.Pause(word[0] == "pause");
			break;
		case "tap":
			Finger(TouchPhase.Began, n[0], n[1], 0, 0);
			Finger(TouchPhase.Ended, n[0], n[1], 0, 0);
			break;
		case "swipe":
			Finger(TouchPhase.Began, n[0], n[1], 0, 0);
			float dx = (n[2] - n[0]) / 5, dy = (n[3] - n[1]) / 5;
			for (int i = 1; i <= 5; i++) Finger(TouchPhase.Moved, n[0] + dx * i, n[1] + dy * i, dx, dy);
			Finger(TouchPhase.Ended, n[2], n[3], 0, 0);
			break;
		case "screen":
			foreach (GUI.Drawn drawn in GUI.drawn) Console.WriteLine("gui " + drawn);
			foreach (Renderer r in UnityEngine.Object.FindObjectsOfType<Renderer>()) {
				Console.WriteLine("renderer " + r.gameObject.name + " " + r.material.mainTexture?.name + " " + r.transform.position + " " + r.transform.eulerAngles);
			}
			foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying)) Console.WriteLine("sound " + a.gameObject.name + " volume " + a.volume);
			break;
		}
	}

	// One frame with a finger there; Unity's touch positions count from the bottom.
	static void Finger (TouchPhase phase, float x, float y, float dx, float dy) {
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, Screen.height - y), deltaPosition = new Vector2(dx, -dy) } };
		Frames(1);
		Input.touches = new Touch[0];
	}

	static void Frames (int count) {
		for (int i = 0; i < count && Application.isPlaying; i++) Application.Frame();
	}
}
