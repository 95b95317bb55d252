/*
 * Singleton that forwards Escape to a single registered GameObject by sending it onKeyCode;
 * screens set CurrentReceiver in turn, and other keys or a missing receiver are ignored.
 */
using UnityEngine;
public class keyMonitor
{
	private static keyMonitor km=new keyMonitor();
	
	private GameObject currentReceiver;
	private keyMonitor ()
	{
	}
	
	public static keyMonitor getInstance(){
		return km;
	}
	
	public void receiverKeyCode(KeyCode kc){
		if (kc==KeyCode.Escape && currentReceiver) {
			currentReceiver.SendMessage("onKeyCode",kc);			
		}
	}
	
	public GameObject CurrentReceiver
	{
		set {
			currentReceiver = value;
		}

		get {
			return currentReceiver;
		}
	}
}
