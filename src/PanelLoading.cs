using UnityEngine;
using System.Collections;

/// <summary>
/// Loading curtain; once it has closed, after closeTime seconds, it answers "close".
/// </summary>
public class PanelLoading : MonoBehaviour {
	
	public float closeTime = 0.5f;
	
	private Callback<string> callback;
	
	public void initDelegate(Callback<string> cb){
		callback = cb;
		Debug.Log("loading");
		StartCoroutine(close());
	}
	
	IEnumerator close(){
		yield return new WaitForSeconds(closeTime);
		callback("close");
	}
}
