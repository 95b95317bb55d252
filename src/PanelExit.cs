using UnityEngine;

/// <summary>
/// Exit ("tuichu"), rest ("xiuxi") and return ("fanhui") dialog. It shows the part for its kind;
/// its buttons answer "close" (stay) or "quit" (go ahead) once, then the dialog goes away.
/// </summary>
public class PanelExit : MonoBehaviour {
	
	private Callback<string> callback;
	
	public void initDelegate(string kind, Callback<string> cb){
		callback = cb;
		foreach(string part in new string[]{"tuichu","xiuxi","fanhui"}){
			transform.Find(part).gameObject.SetActive(part.Equals(kind));
		}
		// The rest dialog's callers act only on "quit", so it offers just that button.
		transform.Find("close").gameObject.SetActive(!kind.Equals("xiuxi"));
		Debug.Log("dialog " + kind);
	}
	
	void onClose(){
		answer("close");
	}
	
	void onQuit(){
		answer("quit");
	}
	
	private void answer(string paras){
		Callback<string> cb = callback;
		callback = null;
		Destroy(gameObject);
		if(cb != null){
			cb(paras);
		}
	}
}
