using UnityEngine;

/// <summary>
/// Polls the back key every frame and sends it as Escape while the screen is not locked.
/// </summary>
public class ItselfKeyMonitor : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
		// Key input is dropped while the locker collider is on.
		if (!LockScreen.getInstance().isLocking()) {
			if(Input.GetKeyDown(KeyCode.Escape)|| Input.GetKeyDown(KeyCode.JoystickButton1)){
				keyMonitor.getInstance().receiverKeyCode(KeyCode.Escape);
			}
		}		
	}
}
