using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The one center that passes named notifications to the components that observe them.
/// </summary>
public class NotificationCenter {
	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter(){
		if (defaultCenter == null) {
			defaultCenter = new NotificationCenter();
		}
		return defaultCenter;
	}

	public void AddObserver(Component observer, string name){
		if (!notifications.ContainsKey(name)) {
			notifications[name] = new List<Component>();
		}
		if (!notifications[name].Contains(observer)) {
			notifications[name].Add(observer);
		}
	}

	/// <summary>
	/// Each live observer of the name gets it through SendMessage, with the Notification where its
	/// method takes one. Destroyed observers are dropped.
	/// </summary>
	public void PostNotification(Component aSender, string aName){
		if (!notifications.ContainsKey(aName)) {
			return;
		}
		notifications[aName].RemoveAll(observer => observer == null);
		Notification notification = new Notification(aSender, aName);
		foreach (Component observer in notifications[aName].ToArray()) {
			observer.SendMessage(aName, notification);
		}
	}
}
