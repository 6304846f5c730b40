// Runs the app as the example does: the scene it builds, its player loop and its commands, with
// the wine.com replacement on a free loopback port that http_proxy points at.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class App
{
	public static TcpListener server;
	public static int port;

	static App()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = winecom.Server.Serve(port);
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
	}

	/// <summary>
	/// Starts the app on the menu, with favourites kept in prefs (a new file when null).
	/// </summary>
	public static string Start(string prefs = null)
	{
		PlayerPrefs.file = prefs ?? Path.GetTempFileName();
		Program.Start();
		return Program.Show();
	}

	/// <summary>
	/// Does the commands in turn and gives the last screen.
	/// </summary>
	public static string Do(params string[] commands)
	{
		var screen = "";
		foreach (var command in commands) screen = Program.Do(command);
		return screen;
	}

	public static string[] Labels(string screen)
	{
		return screen.Split('\n').Where(l => l.StartsWith("label: ")).Select(l => l.Substring(7)).ToArray();
	}

	public static bool OnScreen(string screen, string name)
	{
		return screen.Split('\n').First(l => l.StartsWith("on screen: ")).Substring(11).Split(", ").Contains(name);
	}
}
