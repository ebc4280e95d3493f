// Stand-in for the game engine's scene management and player loop: the build's scenes (built by
// the player), loading at the end of a frame, waking, and frames of 0.02 s that send triggers,
// Start, Update and due invokes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scenes' builders, by build index.</summary>
		public static Action[] scenes;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int loadedLevel = -1, pending = -1, loads;
		internal static bool loading, quit;
		internal static double time;
		static readonly List<GameObject> entering = new List<GameObject>(), inside = new List<GameObject>(), exiting = new List<GameObject>();

		/// <summary>Replaces every object with the scene's, then wakes the active ones.</summary>
		public static void LoadScene(int index)
		{
			foreach (var o in objects.ToArray())
				o.Remove();
			entering.Clear();
			inside.Clear();
			exiting.Clear();
			pending = -1;
			loading = true;
			scenes[index]();
			loading = false;
			loadedLevel = index;
			loads++;
			foreach (var o in objects.Where(o => o.transform.parent == null).ToArray())
				o.Wake();
		}

		/// <summary>Kept out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			return go.Remove(false);
		}

		static GameObject car => GameObject.FindWithTag("Player");

		/// <summary>The car drives into the trigger: it moves there, leaving the one it was in.</summary>
		internal static void Enter(GameObject trigger)
		{
			exiting.AddRange(inside);
			inside.Clear();
			car.transform.position = trigger.transform.position;
			entering.Add(trigger);
		}

		internal static void Exit(GameObject trigger)
		{
			if (inside.Remove(trigger))
				exiting.Add(trigger);
		}

		public static void Frame()
		{
			time += Time.deltaTime;
			foreach (var b in Behaviours())
				if (!b.started && Live(b))
				{
					b.started = true;
					b.Send("Start");
				}
			Trigger(exiting, "OnTriggerExit");
			exiting.Clear();
			Trigger(entering, "OnTriggerEnter");
			inside.AddRange(entering);
			entering.Clear();
			inside.RemoveAll(t => !t.activeInHierarchy);
			Trigger(inside, "OnTriggerStay");
			foreach (var b in Behaviours())
				if (b.started && Live(b))
					b.Send("Update");
			foreach (var b in Behaviours())
				b.RunInvokes();
			if (pending >= 0)
				LoadScene(pending);
		}

		static MonoBehaviour[] Behaviours()
		{
			return objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static bool Live(MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// The trigger's scripts get each collider of the car (its root and its body); the car's
		/// scripts get the trigger's collider.
		/// </summary>
		static void Trigger(List<GameObject> triggers, string message)
		{
			var carObject = car;
			if (!carObject)
				return;
			var carColliders = carObject.Tree().Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
			foreach (var trigger in triggers.ToArray())
			{
				foreach (var col in carColliders)
					foreach (var b in trigger.components.OfType<MonoBehaviour>().ToArray())
						if (b)
							b.Send(message, col);
				foreach (var b in carObject.components.OfType<MonoBehaviour>().ToArray())
					b.Send(message, trigger.GetComponent<Collider>());
			}
		}
	}
}
