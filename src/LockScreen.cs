using UnityEngine;
/// <summary>
/// Turns a full-screen collider tagged "locker" on or off to block input; it is looked up once, at
/// first use.
/// </summary>
public class LockScreen
{
	private static LockScreen ls=new LockScreen();
	private GameObject locker;
	private LockScreen ()
	{
		locker = GameObject.FindGameObjectWithTag("locker");
	}
	
	public static LockScreen getInstance(){
		return ls;
	}
	
	public void lockAll(){
		if (locker != null) {
			locker.GetComponent<BoxCollider>().enabled=true;
		}
	}
	
	public void unlockAll(){
		if (locker != null) {
			locker.GetComponent<BoxCollider>().enabled=false;
		}
	}

	public bool isLocking(){
		// Unlike the other methods, this one does not check for a missing locker.
		if(locker.GetComponent<BoxCollider>().enabled){
			return true;
		}
		return false;
	}
}
