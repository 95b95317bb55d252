/*
 * Drives a scrollable map menu. On start it shows the MAP ad screen, subscribes to rest-panel
 * requests, takes the Escape receiver, wires each map button and restores the scroll position
 * saved for the map chosen by menuNum. A button press opens a loading panel, and when that panel
 * reports close, the scroll position is saved for the button's range, the number goes to
 * Exchange.swfName and the game scene loads. Both ways out remove the rest handler from ADControl
 * first.
 */
using UnityEngine;

public class PanelMenu : MonoBehaviour {

	public GameObject panelLoadingInstantiate;
	string currentPayMap;

	public GameObject panelExitInstantiate;
	public GameObject panel_map;
	public GameObject bg;
	public GameObject bg2;
	public GameObject[] buttons;
	/// <summary>
	/// A value of 1, 2 or 3 picks which saved scroll y is restored; any other value leaves the
	/// scroll as the scene sets it.
	/// </summary>
	public int menuNum=0;
	// Use this for initialization
	void Start () {
		ADControl.getInstance().ShowTableScreenEnum("MAP");
		ADControl.getInstance().IsCanShowRest=true;
		ADControl.getInstance().PanelRestShowCallBack+=onPanelRestShow;
		init();
	}
	
	void onPanelRestShow (){
		ADControl.getInstance().IsCanShowRest=false;
		ADControl.getInstance().IsShow=true;
		GameObject panelExit=Instantiate(panelExitInstantiate)as GameObject;
		// Only "quit" closes this panel and turns rest prompts back on.
		panelExit.GetComponent<PanelExit>().initDelegate("xiuxi",delegate(string paras){
			if(paras.Equals("quit")){
				Destroy(panelExit);
				ADControl.getInstance().IsCanShowRest=true;
				ADControl.getInstance().IsShow=false;
			}
		});
	}
	
	void onKeyCode (KeyCode kc) {
		if (kc==KeyCode.Escape || kc==KeyCode.JoystickButton1) {		
			onButtonBack();
		}		
	}
	
	void init(){
		keyMonitor.getInstance().CurrentReceiver=this.gameObject;
		for(int i=0;i<=buttons.Length-1;i++){
			buttons[i].GetComponent<tk2dUIItem>().OnClickUIItem+=onPressMapButton;
		}
		if(menuNum==1){
			panel_map.GetComponent<tk2dUIScrollableArea>().contentContainer.transform.localPosition=new Vector3(0,Exchange.map1SavePosY,0);
		}
		else if(menuNum==2){
			panel_map.GetComponent<tk2dUIScrollableArea>().contentContainer.transform.localPosition=new Vector3(0,Exchange.map2SavePosY,0);
		}
		else if(menuNum==3){
			panel_map.GetComponent<tk2dUIScrollableArea>().contentContainer.transform.localPosition=new Vector3(0,Exchange.map3SavePosY,0);
		}
		// On screens wider than 16:9 both backgrounds are stretched on x, while y stays -1 to keep
		// them flipped.
		if(UIadaptation.IsScreenAbove16_9){
			bg.transform.localScale=new Vector3(UIadaptation.ScreenScale_Base16_9,-1,1);
			bg2.transform.localScale=new Vector3(UIadaptation.ScreenScale_Base16_9,-1,1);
		}
	}
	
	/// <summary>
	/// Clamps the content y to 0..ContentLength-VisibleAreaLength; for example, with content 2000
	/// and view 800, a y of 1500 becomes 1200.
	/// </summary>
	void onScrollCallBack(tk2dUIScrollableArea source){
		if(source.contentContainer.transform.localPosition.y<=0){
			source.contentContainer.transform.localPosition=new Vector3(0,0,0);
		}else if(source.contentContainer.transform.localPosition.y>=(source.ContentLength-source.VisibleAreaLength)){
			source.contentContainer.transform.localPosition=new Vector3(0,(source.ContentLength-source.VisibleAreaLength),0);
		}
	}
	
	void onPressMapButton(tk2dUIItem source){
		ADControl.getInstance().PanelRestShowCallBack-=onPanelRestShow;
		AudioManagerScript.getInstance().playOMAMapButton();
		// Button names must parse as integers; for example, 150 saves the map1 position, 250 map2
		// and 350 map3, while 200, 300 or 400 and up save nothing and leave currentPayMap
		// unchanged.
		int paperNum=int.Parse(source.gameObject.name);
		ADControl.getInstance().IsCanShowRest=false;
		GameObject panelLoadingCB=Instantiate(panelLoadingInstantiate)as GameObject;
		panelLoadingCB.GetComponent<PanelLoading>().initDelegate(delegate(string paras) {
			if(paras.Equals("close")){
				if(paperNum<=199){
					currentPayMap="map1";
					Exchange.map1SavePosY=panel_map.GetComponent<tk2dUIScrollableArea>().contentContainer.transform.localPosition.y;
				}else if(paperNum>=201 && paperNum<=299){
					Exchange.map2SavePosY=panel_map.GetComponent<tk2dUIScrollableArea>().contentContainer.transform.localPosition.y;
					currentPayMap="map2";
				}else if(paperNum>=301 && paperNum<=399){
					Exchange.map3SavePosY=panel_map.GetComponent<tk2dUIScrollableArea>().contentContainer.transform.localPosition.y;
					currentPayMap="map3";
				}
				Exchange.swfName=paperNum;
				Application.LoadLevel("game");
			}
		});
	}    
	
	void onButtonBack () {
		ADControl.getInstance().PanelRestShowCallBack-=onPanelRestShow;
		AudioManagerScript.getInstance().playOMAButton();
		Application.LoadLevel("map");
	}    
}
