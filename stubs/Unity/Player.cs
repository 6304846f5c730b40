// Part of the plain stand-in of the Unity engine: the player loop that a host drives. It keeps the
// scene's objects, calls the scripts' messages by name as Unity does, runs coroutines, and keeps
// what the last frame drew and what the app asked of the device for the host to show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Windows.Speech;

namespace UnityEngine
{
	public static class Player
	{
		public static Action build;		// makes the scene's objects
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> drawn = new List<string>(), log = new List<string>(), errors = new List<string>(), opened = new List<string>();
		public static string click;		// the text of the GUI button the host clicked
		public static bool quit, reload;
		public static int frame;
		public static TouchScreenKeyboard keyboard;
		public static List<DictationRecognizer> listening = new List<DictationRecognizer>();
		static List<Coroutine> routines = new List<Coroutine>();
		static HashSet<Component> started = new HashSet<Component>();

		/// <summary>
		/// Builds the scene anew; statics stay, as in Unity.
		/// </summary>
		public static void Load()
		{
			objects.Clear();
			routines.Clear();
			started.Clear();
			listening.Clear();
			reload = false;
			build();
		}

		public static void Frame()
		{
			if (reload) Load();
			frame++;
			foreach (var c in Components())
				if (started.Add(c)) Send(c, "Start");
			foreach (var c in Components()) Send(c, "Update");
			// A coroutine waits a frame after each yield, and for a yielded coroutine to end.
			foreach (var r in routines.ToArray())
				if (r.frame < frame && !(r.wait is Coroutine && !((Coroutine)r.wait).done)) Step(r);
			drawn.Clear();
			foreach (var c in Components()) Send(c, "OnGUI");
			click = null;
			Input.down.Clear();
		}

		/// <summary>
		/// Calls the named message on each component of the object that has it, whatever its access.
		/// </summary>
		public static void Send(GameObject o, string message)
		{
			foreach (var c in o.components.ToArray()) Send(c, message);
		}

		static void Send(Component c, string message)
		{
			var method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				method?.Invoke(c, null);
			} catch (TargetInvocationException e) {
				errors.Add(c.GetType().Name + "." + message + ": " + Brief(e.InnerException));
			}
		}

		internal static Coroutine Start(IEnumerator routine)
		{
			var r = new Coroutine { routine = routine };
			routines.Add(r);
			Step(r);
			return r;
		}

		static void Step(Coroutine r)
		{
			try {
				if (r.routine.MoveNext()) {
					r.wait = r.routine.Current;
					r.frame = frame;
					return;
				}
			} catch (Exception e) {
				errors.Add("coroutine: " + Brief(e));
			}
			r.done = true;
			routines.Remove(r);
		}

		// The exception and where in the scripts it came from.
		static string Brief(Exception e)
		{
			return e.GetType().Name + ": " + e.Message + " " + (e.StackTrace + "").Split('\n').FirstOrDefault(l => l.Contains("/src/"))?.Trim();
		}

		static Component[] Components()
		{
			return objects.SelectMany(o => o.components).ToArray();
		}
	}
}
