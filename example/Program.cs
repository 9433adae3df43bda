using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads the menu, then runs frames and passes on the player's typed touches
/// and clicks, one command a line, until quit, the end of input, or Application.Quit().
/// </summary>
public static class Program {
	public static void Main () {
		gameScenes.Register();
		Application.LoadLevel(0);
		Engine.Load();
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Command(line);
	}

	public static void Command (string line) {
		var words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
		case "tap":
			Engine.Tap();
			break;
		case "click":
			var target = Engine.objects.FirstOrDefault(o => o.active && o.name == arg);
			if (target == null)
				Console.WriteLine("there is no active object named '" + arg + "'");
			else
				Engine.Click(target);
			break;
		case "wait":
			float seconds;
			float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
			Engine.Run(seconds);
			break;
		case "load":
			// The scene opens, and its first frame runs its Starts.
			Application.LoadLevel(arg);
			Engine.Load();
			Engine.Frame();
			break;
		case "show":
			foreach (var obj in Engine.objects.Where(o => o.active))
				Console.WriteLine(describe(obj));
			break;
		default:
			Console.WriteLine("commands: tap, click NAME, wait SECONDS, load NAME, show, quit");
			break;
		}
	}

	static string describe (GameObject obj) {
		string text = obj.name + " at " + obj.transform.position;
		var gui = obj.GetComponent<GUIText>();
		if (gui != null)
			text += ", text \"" + gui.text + "\" size " + gui.fontSize;
		var cam = obj.GetComponent<Camera>();
		if (cam != null)
			text += ", aspect " + cam.aspect.ToString(CultureInfo.InvariantCulture);
		var body = obj.rigidbody2D;
		if (body != null)
			text += ", velocity " + body.velocity + (body.isKinematic ? ", kinematic" : "");
		return text;
	}
}
