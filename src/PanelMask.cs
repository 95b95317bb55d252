/*
 * Singleton that shows or hides the renderer of the object tagged "masker", which is looked up
 * once when the instance is created; if none exists then, both calls do nothing.
 */
using UnityEngine;
public class PanelMask
{
	private static PanelMask pm=new PanelMask();
	private GameObject masker;
	private PanelMask ()
	{
		masker = GameObject.FindGameObjectWithTag("masker");
	}
	
	public static PanelMask getInstance(){
		return pm;
	}
	
	public void maskAll(){
		if (masker != null) {
			masker.GetComponent<MeshRenderer>().enabled=true;
		}
	}
	
	public void unMaskAll(){
		if (masker != null) {
			masker.GetComponent<MeshRenderer>().enabled=false;
		}
	}
}
