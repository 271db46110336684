// Stand-in for the Unity engine, not Unity's code: the frame loop that Unity runs itself, and the static
// services the game calls (Application, Time, Input, KeyCode, Random, Debug, WaitForSeconds).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Holds the scene being played and steps its frames: player/ and the tests drive it. Scenes are
	/// built by name from registered builders; a frame calls Start once on each active script before its
	/// first Update, then Update, then resumes coroutines, then sends a mouse message, then takes a
	/// requested scene load.
	/// </summary>
	public static class Engine
	{
		/*
		----------------------------------------------------------------------------
		-                             PRIVATE VARIABLES                            -
		----------------------------------------------------------------------------
		*/

		private class Routine
		{
			public IEnumerator Body;
			public MonoBehaviour Owner;
			public string Name;
			public int YieldFrame;
			public double ResumeAt;
		}

		internal static readonly List<GameObject> Objects = new List<GameObject>();

		private static readonly Dictionary<string, Action> _sceneBuilders = new Dictionary<string, Action>();
		private static readonly List<Routine> _routines = new List<Routine>();
		private static string _requestedScene;
		private static int _frame;

		/*
		----------------------------------------------------------------------------
		-                             PUBLIC METHODS                               -
		----------------------------------------------------------------------------
		*/

		public static string SceneName { get; private set; }

		/// <summary>
		/// Game time since the scene was loaded.
		/// </summary>
		public static double SceneTime { get; private set; }

		public static void RegisterScene(string name, Action builder)
		{
			_sceneBuilders[name] = builder;
		}

		/// <summary>
		/// Drops the old scene's objects and coroutines, then builds the named scene.
		/// </summary>
		public static void LoadScene(string name)
		{
			Objects.Clear();
			_routines.Clear();
			_requestedScene = null;
			SceneName = name;
			SceneTime = 0;
			_sceneBuilders[name]();
		}

		/// <summary>
		/// One frame: Start on scripts that have not started, Update, coroutines, the mouse message if
		/// one is given, then a requested scene load. Returns false when a mouse message could not be sent.
		/// </summary>
		public static bool Step(float deltaTime, IEnumerable<KeyCode> heldKeys, string mouseTarget = null, string mouseMessage = null)
		{
			_frame++;
			SceneTime += deltaTime;
			Time.deltaTime = deltaTime;
			Input.Hold(heldKeys);

			foreach (MonoBehaviour script in ActiveScripts().Where(s => !s.Started))
			{
				script.Started = true;
				script.SendMessage("Start");
			}
			foreach (MonoBehaviour script in ActiveScripts().Where(s => s.Started))
			{
				script.SendMessage("Update");
			}
			foreach (Routine routine in _routines.ToArray())
			{
				if (routine.YieldFrame < _frame && SceneTime >= routine.ResumeAt - 0.0001)
				{
					Resume(routine);
				}
			}
			bool sent = mouseMessage == null || SendMouse(mouseTarget, mouseMessage);

			if (_requestedScene != null)
			{
				LoadScene(_requestedScene);
			}
			return sent;
		}

		/*
		----------------------------------------------------------------------------
		-                             ENGINE METHODS                               -
		----------------------------------------------------------------------------
		*/

		internal static void RequestScene(string name)
		{
			_requestedScene = name;
		}

		/// <summary>
		/// Runs the coroutine to its first yield at once.
		/// </summary>
		internal static void StartRoutine(IEnumerator body, MonoBehaviour owner = null, string name = null)
		{
			Routine routine = new Routine { Body = body, Owner = owner, Name = name };
			_routines.Add(routine);
			Resume(routine);
		}

		/// <summary>
		/// Drops the script's coroutines that were started by that method name.
		/// </summary>
		internal static void StopRoutines(MonoBehaviour owner, string name)
		{
			_routines.RemoveAll(r => r.Owner == owner && r.Name == name);
		}

		private static void Resume(Routine routine)
		{
			if (!routine.Body.MoveNext())
			{
				_routines.Remove(routine);
				return;
			}
			// WaitForSeconds counts game time; anything else waits one frame.
			WaitForSeconds wait = routine.Body.Current as WaitForSeconds;
			routine.YieldFrame = _frame;
			routine.ResumeAt = wait == null ? 0 : SceneTime + wait.Seconds;
		}

		/// <summary>
		/// Sends OnMouseDown, OnMouseOver or OnMouseExit to the named object's scripts, only while the
		/// object is active and its collider enabled. Returns whether it was sent.
		/// </summary>
		private static bool SendMouse(string objectName, string message)
		{
			GameObject target = GameObject.Find(objectName);
			BoxCollider collider = target ? target.GetComponent<BoxCollider>() : null;
			if (!collider || !collider.enabled)
			{
				return false;
			}
			foreach (MonoBehaviour script in target.Components.OfType<MonoBehaviour>().Where(s => s.enabled).ToArray())
			{
				script.SendMessage(message);
			}
			return true;
		}

		private static List<MonoBehaviour> ActiveScripts()
		{
			return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
		}
	}

	public static class Application
	{
		/// <summary>
		/// The load takes effect at the end of the current frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestScene(name);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		A,
		D,
		S,
		W,
		Space
	}

	public static class Input
	{
		private static HashSet<KeyCode> _held = new HashSet<KeyCode>();
		private static HashSet<KeyCode> _heldBefore = new HashSet<KeyCode>();

		internal static void Hold(IEnumerable<KeyCode> keys)
		{
			_heldBefore = _held;
			_held = new HashSet<KeyCode>(keys);
		}

		public static bool GetKey(KeyCode key)
		{
			return _held.Contains(key);
		}

		/// <summary>
		/// True only on the frame the named key goes down.
		/// </summary>
		public static bool GetKeyDown(string name)
		{
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
			return _held.Contains(key) && !_heldBefore.Contains(key);
		}
	}

	public static class Random
	{
		private static readonly System.Random _generator = new System.Random();

		/// <summary>
		/// The top value is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return _generator.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}
}
