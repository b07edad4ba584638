// Starts a scene afresh for a test, through the example's own scenes and input script, and keeps what the game
// printed. The connection check's GET goes through a proxy on loopback that answers, refuses or stalls.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Game {

	/// <summary>
	/// The proxy threads read this value: "answer" returns 200, "stall" never replies, and any
	/// other value, such as "refuse", returns 502.
	/// </summary>
	public static string proxyMode;
	/// <summary>
	/// This count is incremented with Interlocked from the proxy threads, once per request whose
	/// headers have been read, and Start resets it.
	/// </summary>
	public static int requests;
	/// <summary>
	/// The static initialiser starts the proxy once, on first use of Game, and points
	/// HttpClient.DefaultProxy at it for every later request.
	/// </summary>
	static readonly TcpListener proxy = Listen();
	static StringWriter output;

	public static void Start (Action before = null) {
		Scenes.Register();
		// A fresh writer on each start means Output holds only what the current test printed.
		Console.SetOut(output = new StringWriter());
		proxyMode = "answer";
		requests = 0;
		PlayerPrefs.DeleteAll();
		Input.acceleration = Vector3.zero;
		Application.isPlaying = true;
		before?.Invoke();
		Application.LoadLevelAsync("Mode_A");
		// A single 0.05 s step lets the asynchronous load finish and the scene start.
		Play("wait 0.05");
	}

	public static void Play (params string[] lines) {
		foreach (string line in lines) Program.Play(line);
	}

	public static string Output { get { return output.ToString(); } }

	public static GUI_ModeB Screen { get { return GameObject.Find("Main Camera").GetComponent<GUI_ModeB>(); } }

	/// <summary>
	/// This returns null when nothing was drawn with that background, and some tests assert exactly
	/// that.
	/// </summary>
	public static GUI.Drawn Drawn (string background) { return GUI.drawn.FirstOrDefault(d => d.background == background); }

	public static void Tap (GUI.Drawn drawn) {
		// The tap goes to the centre of the rect, and Invariant keeps a dot as the decimal
		// separator whatever the culture.
		Play(FormattableString.Invariant($"tap {drawn.rect.x + drawn.rect.width / 2} {drawn.rect.y + drawn.rect.height / 2}"));
	}

	public static AudioSource[] Playing (string prefix) {
		return UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying && a.gameObject.name.StartsWith(prefix)).ToArray();
	}

	static TcpListener Listen () {
		// Port 0 lets the system choose a free port, which is then read back for the proxy
		// address.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		new Thread(() => {
			while (true) {
				TcpClient client = listener.AcceptTcpClient();
				// Each connection gets its own background thread, so a stalled one does not block
				// later requests.
				new Thread(() => Answer(client)) { IsBackground = true }.Start();
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static void Answer (TcpClient client) {
		StreamReader request = new StreamReader(client.GetStream());
		// Header lines are read up to the blank line, or up to the end of the stream; no body is
		// read.
		while (!string.IsNullOrEmpty(request.ReadLine())) { }
		Interlocked.Increment(ref requests);
		// A stalled request gets no reply at all, so the client's own timeout decides the outcome.
		if (proxyMode == "stall") Thread.Sleep(Timeout.Infinite);
		StreamWriter answer = new StreamWriter(client.GetStream());
		answer.Write("HTTP/1.1 " + (proxyMode == "answer" ? "200 OK" : "502 Bad Gateway") + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
		answer.Flush();
		client.Close();
	}
}
