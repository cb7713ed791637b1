// The host's part, which Unity and the scene files do in the game: it loads the scenes that Scenes.cs
// builds, runs the frames and hands a player's input lines to the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Play (line);
	}

	// Sets the build list, loads the main menu and runs its first frame.
	public static void Start ()
	{
		Engine.scenes = new List<(string name, Action build)> { ("", null), ("MainMenu", Scenes.MainMenu), ("Scene1", Scenes.Scene1) };
		Engine.Load (1);
		Engine.Frame ();
	}

	// One input line, then one frame; "wait SECONDS" runs the frames of that much time.
	public static void Play (string line)
	{
		string[] words = line.Split (' ', 3);
		if (words.Length < 2)
			return;
		if (words [0] == "wait") {
			for (int frames = (int)Math.Round (double.Parse (words [1]) / Engine.step); frames > 0; frames--)
				Engine.Frame ();
			return;
		}
		if (words [0] == "key")
			Input.down = Enum.Parse<KeyCode> (words [1]);
		else if (words [0] == "show")
			Show (GameObject.Find (words [1]) ?? Engine.objects.FirstOrDefault (o => o.name == words [1]) ?? Missing (words [1]), "");
		else
			Send (words);
		Engine.Frame ();
	}

	// What a button's On Click, or the physics engine, does.
	static void Send (string[] words)
	{
		GameObject target = GameObject.Find (words [0]) ?? Missing (words [0]);
		string arg = words.Length > 2 ? words [2] : null;
		GameObject other = GameObject.Find (arg);
		object value = arg;
		int number;
		if (int.TryParse (arg, out number))
			value = number;
		else if (other != null && words [1].StartsWith ("OnTrigger"))
			value = other.GetComponent<Collider> ();
		else if (other != null && words [1].StartsWith ("OnCollision"))
			value = new Collision { gameObject = other };
		else if (words [1].StartsWith ("On"))
			target = Missing (arg);
		target?.SendMessage (words [1], value);
	}

	static GameObject Missing (string name)
	{
		Console.WriteLine ("no active object: " + name);
		return null;
	}

	// A line for the object and each object under it, with what a player sees of it.
	static void Show (GameObject o, string indent)
	{
		if (o == null)
			return;
		string line = indent + o.name + (o.activeInHierarchy ? " on " : " off ") + o.transform.position;
		if (o.transform.forward.ToString () != Vector3.forward.ToString ())
			line += " forward " + o.transform.forward;
		Text text = o.GetComponent<Text> ();
		Behaviour graphic = (Behaviour)o.GetComponent<Image> () ?? text;
		if (text != null)
			line += " text \"" + text.text + "\"";
		if (graphic != null)
			line += " enabled " + graphic.enabled;
		MeshRenderer mesh = o.GetComponent<MeshRenderer> ();
		Button button = o.GetComponent<Button> ();
		Slider slider = o.GetComponent<Slider> ();
		if (mesh != null)
			line += " enabled " + mesh.enabled;
		if (button != null)
			line += " interactable " + button.interactable;
		if (slider != null)
			line += " value " + slider.value;
		Console.WriteLine (line);
		for (int i = 0; i < o.transform.childCount; i++)
			Show (o.transform.GetChild (i).gameObject, indent + "  ");
	}
}
