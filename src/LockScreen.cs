using UnityEngine;
/// <summary>
/// Turns a full-screen collider tagged "locker" on or off to block input; it is looked up at first
/// use, and again while none is found or the one found was destroyed.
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
	
	private void findLocker(){
		if (locker == null) {
			locker = GameObject.FindGameObjectWithTag("locker");
		}
	}
	
	public void lockAll(){
		findLocker();
		if (locker != null) {
			locker.GetComponent<BoxCollider>().enabled=true;
		}
	}
	
	public void unlockAll(){
		findLocker();
		if (locker != null) {
			locker.GetComponent<BoxCollider>().enabled=false;
		}
	}

	public bool isLocking(){
		findLocker();
		if(locker != null && locker.GetComponent<BoxCollider>().enabled){
			return true;
		}
		return false;
	}
}
