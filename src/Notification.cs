/*
 * Carries one message: the sending component, a name and optional data, which is null when the
 * two-argument constructor is used.
 */
using UnityEngine;

public class Notification{
	public Component sender;
	public string name;
	public System.Object data;
	
	public Notification(Component aSender, string aName){
		this.sender = aSender;
		this.name = aName;
		this.data = null;
	}
	
	public Notification(Component aSender, string aName, System.Object aData){
		this.sender = aSender;
		this.name = aName;
		this.data = aData;
	}
}
