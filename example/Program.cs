// The host: registers the scenes, starts on the splash and plays the player's commands from
// standard input, one line each, until EOF or "quit".
using UnityEngine;

public static class Program
{
	public const string Commands = "commands: tap [NAME], key KEYCODE, type TEXT, wait SECONDS, load SCENE, quit";

	public static void Main()
	{
		Scenes.Register();
		System.Console.WriteLine(Commands);
		Command("load Logo");
		string line;
		// Ends on EOF, on "quit" or when the game sets Engine.quit.
		while (!Engine.quit && (line = System.Console.ReadLine()) != null && line.Trim() != "quit")
			Command(line);
		PlayerPrefs.Save();
	}

	public static void Command(string line)
	{
		// Two parts at most, so typed text and object names keep their spaces; an empty line lists
		// the commands.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : null;
		try
		{
			switch (words[0])
			{
				case "tap":
					// No name taps the screen centre; a name that is not found taps nothing.
					GameObject target = argument == null ? null : GameObject.Find(argument);
					if (argument != null && target == null) System.Console.WriteLine("[error] no active object " + argument);
					else Engine.Tap(target == null ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0f) : Camera.main.WorldToScreenPoint(target.transform.position));
					break;
				case "key":
					Engine.Key((KeyCode)System.Enum.Parse(typeof(KeyCode), argument, true));
					break;
				case "type":
					Engine.Type(argument ?? string.Empty);
					break;
				case "wait":
					Engine.Run(float.Parse(argument, System.Globalization.CultureInfo.InvariantCulture));
					break;
				case "load":
					Application.LoadLevel(argument);
					Engine.Frame();
					Engine.Frame();
					break;
				default:
					System.Console.WriteLine(Commands);
					break;
			}
		}
		catch (System.Exception e)
		{
			// A missing or bad argument, like "key" alone or "wait x", lands here and play goes
			// on.
			System.Console.WriteLine("[error] " + e.Message);
		}
	}
}
