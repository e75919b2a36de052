// Stand-in for the mobile native popups plug-in: dialogs and the preloader print what they show.

public class MobileNativeMessage
{
	public MobileNativeMessage(string title, string message)
	{
		System.Console.WriteLine("[dialog] " + title + ": " + message);
	}
}

public class MNP
{
	/// <summary>Whether a preloader shows.</summary>
	public static bool preloader;

	public static void ShowPreloader(string title, string message)
	{
		preloader = true;
		System.Console.WriteLine("[preloader] " + title + ": " + message);
	}

	public static void HidePreloader()
	{
		if (preloader) System.Console.WriteLine("[preloader] hidden");
		preloader = false;
	}
}
