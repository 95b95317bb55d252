using System;
using System.Collections.Generic;

/// <summary>
/// The message table that the callbacks of Callbacks.cs are kept in; MessengerHelper clears it
/// after each scene load.
/// </summary>
public static class Messenger {
	
	public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
	
	public static void Cleanup(){
		eventTable.Clear();
	}
}
