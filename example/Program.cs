// The start: it does the engine's part for the app's scripts on the stand-in engine (stubs/Unity).
// It makes the scene's objects with their scripts, runs frames, turns typed commands into taps,
// keys, keyboard and speech input, and prints what the screen shows. "data" runs json's list
// building instead, writing the lists in the current folder.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "data") {
			Data();
			return;
		}
		Start();
		Console.WriteLine(Show());
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(Do(line));
	}

	public static void Start()
	{
		Player.build = Build;
		Player.quit = false;
		Player.Load();
		Frames(10);
	}

	static GameObject Put(string name)
	{
		var o = new GameObject(name);
		o.transform.localPosition = new Vector3(10, 0, 0);
		return o;
	}

	/// <summary>
	/// The scene: one object a script, with the values the inspector would hold.
	/// </summary>
	public static void Build()
	{
		UnityEngine.Screen.width = 865;
		UnityEngine.Screen.height = 417;
		Put("GM").AddComponent<GM>();
		Put("list").AddComponent<list>();
		Put("json").AddComponent<json>();
		for (int i = 0; i != 12; i++) Put("labels").AddComponent<labels>().type = i;
		for (int i = 0; i != 11; i++) Put("border").AddComponent<border>().type = i;
		for (int i = 0; i != 2; i++) Put("back").AddComponent<back>().type = i;
		Put("backbutton").AddComponent<backbutton>();
		Put("backtotop").AddComponent<backtotop>();
		Put("nextbutton").AddComponent<nextbutton>();
		Put("prevbutton").AddComponent<prevbutton>();
		var o = Put("bottle");
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<bottle>();
		o = Put("bottle2");
		o.AddComponent<bottle2>().animator = o.AddComponent<Animator>();
		Put("buy").AddComponent<buy>();
		for (int i = 0; i != 2; i++) Put("delete").AddComponent<delete>().type = i;
		Put("favs").AddComponent<favs>();
		o = Put("info");
		o.AddComponent<GUIText>();
		o.AddComponent<info>();
		o = Put("message");
		o.AddComponent<GUIText>();
		o.AddComponent<message>();
		o = Put("version");
		o.AddComponent<GUIText>().text = "Version 1.0";
		o.AddComponent<version>();
		Put("logo").AddComponent<logo>();
		o = Put("mike");
		o.AddComponent<mike>();
		o.AddComponent<testspeech>();
		Put("text").AddComponent<text>();
		o = Put("text_top");
		o.AddComponent<text_top>().animator = o.AddComponent<Animator>();
		Put("wine").AddComponent<wine>();
		Put("xml").AddComponent<xml>();
		o = Put("GameSetup");
		var camera = o.AddComponent<Camera>();
		o.AddComponent<GameSetup>().mainCam = camera;
		o = Put("paddle");
		o.AddComponent<Rigidbody2D>();
		var paddle = o.AddComponent<PlayerControls>();
		paddle.mainCam = camera;
		paddle.moveUp = KeyCode.UpArrow;
		paddle.moveDown = KeyCode.DownArrow;
	}

	public static void Frames(int n)
	{
		for (int i = 0; i != n && !Player.quit; i++) Player.Frame();
	}

	/// <summary>
	/// Does one command, runs a few frames and gives the screen.
	/// </summary>
	public static string Do(string command)
	{
		var words = command.Trim().Split(' ');
		var rest = command.Trim().Substring(words[0].Length).Trim();
		var said = "";
		if (words[0] == "tap" && words.Length > 1) {
			var o = Player.objects.FirstOrDefault(g => g.name == words[1] && (words.Length < 3 || TypeOf(g) == words[2]));
			if (o == null) return "no " + rest + " in the scene";
			if (o.transform.localPosition.x == -1000) return rest + " is not on screen";
			Player.Send(o, "OnMouseDown");
			Player.Frame();
			Player.Send(o, "OnMouseUp");
		} else if (words[0] == "key") {
			// Pressed in the first frame, held through the command's frames.
			var key = (KeyCode)Enum.Parse(typeof(KeyCode), rest);
			Input.held.Add(key);
			Input.down.Add(key);
			Frames(10);
			Input.held.Remove(key);
			return Show();
		} else if (words[0] == "type") {
			if (Player.keyboard == null || Player.keyboard.done) return "no keyboard is open";
			Player.keyboard.text = rest;
			Player.keyboard.done = true;
		} else if (words[0] == "say") {
			if (Player.listening.Count == 0) return "nothing is listening";
			foreach (var r in Player.listening.ToArray()) r.Hear(rest);
		} else if (words[0] == "click") {
			Player.click = rest;
			Player.Frame();
			if (Player.click != null) said = "no button " + rest + "\n";
		} else if (words[0] == "frames") {
			Frames(int.Parse(rest));
		} else {
			return "commands: tap NAME [TYPE], key KEYCODE, type TEXT, say TEXT, click TEXT, frames N";
		}
		Frames(10);
		return said + Show();
	}

	static string TypeOf(GameObject o)
	{
		var script = o.components.FirstOrDefault(c => c.GetType().GetField("type") != null && !c.GetType().GetField("type").IsStatic);
		return script == null ? null : script.GetType().GetField("type").GetValue(script) + "";
	}

	static Animator Animation(string name)
	{
		return Player.objects.First(o => o.name == name).components.OfType<Animator>().First();
	}

	/// <summary>
	/// What the screen shows, and what the app asked of the device since the last time.
	/// </summary>
	public static string Show()
	{
		var shown = Player.objects.Where(o => o.transform.localPosition.x != -1000).ToList();
		var screen = "level " + GM.level;
		if (shown.Any(o => o.name == "text_top")) screen += "   header frame " + (int)(Animation("text_top").normalizedTime * text_top.numframes);
		if (shown.Any(o => o.name == "bottle2")) screen += "   bottle2 frame " + (int)(Animation("bottle2").normalizedTime * bottle2.numframes);
		var picture = shown.Where(o => o.name == "bottle").Select(o => o.components.OfType<SpriteRenderer>().First().sprite).FirstOrDefault();
		if (picture != null) screen += "   bottle picture " + picture.name;
		screen += "   paddle velocity " + Player.objects.First(o => o.name == "paddle").components.OfType<Rigidbody2D>().First().velocity.y;
		foreach (var d in Player.drawn) screen += "\n" + d.Replace("\n", " | ");
		screen += "\non screen: " + string.Join(", ", shown.Where(o => o.components.Count > 1 && !new[] { "GM", "list", "json", "xml", "GameSetup" }.Contains(o.name)).Select(o => (o.name + " " + TypeOf(o)).Trim()));
		foreach (var o in shown)
			foreach (var t in o.components.OfType<GUIText>().Where(t => !string.IsNullOrEmpty(t.text))) screen += "\ntext " + o.name + ": " + t.text;
		foreach (var u in Player.opened) screen += "\nopened " + u;
		foreach (var l in Player.log) screen += "\nlog " + l;
		foreach (var e in Player.errors) screen += "\nerror " + e;
		Player.opened.Clear();
		Player.log.Clear();
		Player.errors.Clear();
		return screen + (Player.quit ? "\nquit" : "");
	}

	/// <summary>
	/// The data start: json writes wine.txt from the catalogue and the product pages, then the
	/// lists derived from the bundled wine list.
	/// </summary>
	public static void Data()
	{
		var builder = new GameObject("json").AddComponent<json>();
		Player.Frame();
		var run = builder.StartCoroutine(builder.GetWine());
		while (!run.done) Player.Frame();
		builder.GetVariety();
		builder.GetVineyard();
		builder.GetRegion();
		builder.GetVintage();
		builder.GetRating();
		foreach (var e in Player.errors) Console.WriteLine("error " + e);
		Console.WriteLine("wrote wine.txt, varieties.txt, vineyards.txt, regions.txt, vintage.txt, rating.txt");
	}
}
