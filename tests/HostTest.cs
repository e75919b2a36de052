using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new start of the game with no saved PlayerPrefs, played through the host's
/// commands; a script error that the host reports fails it.
/// </summary>
public abstract class HostTest : System.IDisposable
{
	static readonly string prefs = Path.GetTempFileName();
	readonly StringWriter output = new StringWriter();

	static HostTest()
	{
		System.Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Scenes.Register();
	}

	protected HostTest()
	{
		File.Delete(prefs);
		Engine.Reset();
		ELANManager.scheduled.Clear();
		MNP.preloader = false;
		Random.seed = 1;
		System.Console.SetOut(output);
	}

	public void Dispose()
	{
		Assert.DoesNotContain("[error]", Output);
	}

	protected string Output { get { return output.ToString(); } }

	protected static void Play(params string[] commands)
	{
		foreach (string command in commands) Program.Command(command);
	}

	/// <summary>Through MainTitle, where GameState is made.</summary>
	protected static void Start(string scene)
	{
		Play("load MainTitle", "load " + scene, "wait 0.1");
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static PlayerControl Player { get { return PlayerControl.player; } }

	/// <summary>A spawned piece, just ahead of the player.</summary>
	protected static void Drop(GameObject prefab, float y)
	{
		Vector3 p = Player.transform.position;
		Object.Instantiate(prefab, new Vector3(p.x + 0.5f, y, 0f), Quaternion.identity);
	}

	/// <summary>The player drops into the destructor below the ground.</summary>
	protected static void Fall()
	{
		Player.transform.position = new Vector3(Player.transform.position.x, -10.7f, 0f);
		Player.rigidbody2D.velocity = Vector3.zero;
		Play("wait 0.3");
	}
}
