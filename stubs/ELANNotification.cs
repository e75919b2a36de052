// Stand-in for the ELAN local notifications plug-in: the device's schedule is a list that prints
// each change.
using UnityEngine;
using System.Collections.Generic;

public class ELANNotification : MonoBehaviour
{
	public string message, title;
	public int delay, repetition;
	public bool useVibration;

	public void send()
	{
		ELANManager.scheduled.Add(this);
		System.Console.WriteLine("[notification] " + title + ": " + message + " in " + delay + " s");
	}

	public void cancel()
	{
		if (ELANManager.scheduled.Remove(this)) System.Console.WriteLine("[notification] cancelled: " + message);
	}
}

public class ELANManager
{
	/// <summary>The notifications scheduled on the device.</summary>
	public static List<ELANNotification> scheduled = new List<ELANNotification>();

	public static void CancelAllNotifications()
	{
		foreach (ELANNotification n in scheduled) System.Console.WriteLine("[notification] cancelled: " + n.message);
		scheduled.Clear();
	}

	public static void CancelRepeatingNotification()
	{
		foreach (ELANNotification n in scheduled.FindAll(n => n.repetition > 0)) n.cancel();
	}
}
