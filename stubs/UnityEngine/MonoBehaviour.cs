// Stand-in for Unity's engine (not rebuilt here): behaviours, Invoke and coroutines, and the frames that run them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class MonoBehaviour : Behaviour {

		// Calls this behaviour's own method after time seconds of scaled time.
		public void Invoke (string methodName, float time)
		{
			Engine.later.Add (new Engine.Later { owner = this, method = methodName, time = Time.time + time });
		}

		public bool IsInvoking (string methodName)
		{
			return Engine.later.Exists (l => l.owner == this && l.method == methodName);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (new Engine.Later { owner = this, routine = routine });
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		internal void Call (string methodName, object value)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new object[] { value });
		}
	}

	public class WaitForSeconds {

		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// What the host hands the engine: the build list, and the frames to run.
	public static class Engine {

		internal class Later {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float time;
		}

		public static List<GameObject> objects = new List<GameObject> ();
		// The scenes by build index: a name and what builds its objects.
		public static List<(string name, Action build)> scenes = new List<(string name, Action build)> ();
		// Set by Application.Quit: the host stops reading input.
		public static bool quit;
		public const float step = 0.02f;
		internal static List<Later> later = new List<Later> ();
		internal static int loading = -1, loaded = -1;
		static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour> (), started = new HashSet<MonoBehaviour> ();

		// Removes every object of the old scene and builds the new one.
		public static void Load (int index)
		{
			objects.Clear ();
			later.Clear ();
			awoken.Clear ();
			started.Clear ();
			loading = -1;
			loaded = index;
			Console.WriteLine ("scene: " + scenes [index].name);
			scenes [index].build ();
		}

		public static void Frame ()
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.gameObject.activeInHierarchy && awoken.Add (behaviour))
					behaviour.Call ("Awake", null);
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.isActiveAndEnabled && started.Add (behaviour))
					behaviour.Call ("Start", null);
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.isActiveAndEnabled && started.Contains (behaviour))
					behaviour.Call ("Update", null);
			foreach (Later due in later.Where (l => l.time <= Time.time).ToList ()) {
				later.Remove (due);
				if (!objects.Contains (due.owner.gameObject))
					continue;
				if (due.routine == null)
					due.owner.Call (due.method, null);
				else
					Step (due);
			}
			Input.down = KeyCode.None;
			if (loading >= 0)
				Load (loading);
		}

		// Runs a coroutine to its next yield.
		internal static void Step (Later routine)
		{
			if (!routine.routine.MoveNext ())
				return;
			WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
			routine.time = Time.time + (wait == null ? 0 : wait.seconds);
			later.Add (routine);
		}
	}
}
