/*
 * Runs a step-through animation screen. A GAF movie clip holds the sequences action1, action2 and
 * so on, and the Next and Previous buttons move currentAction between 0 and maxActionCount. Button
 * handlers do nothing until onLoadDone has counted the sequences and set isLoadDone. Reaching the
 * last step plays the win sound once, guarded by isWin, which onWin also checks. Quitting through
 * the menu unsubscribes the rest callback, unloads the clip and loads the menu scene chosen by
 * Exchange.swfName.
 */
using UnityEngine;
using DG.Tweening;

public class PanelGame : MonoBehaviour {
	
	public GameObject panelExitInstantiate;
	
	public GameObject txInstantiate;
	
	public GameObject bg;
	
	public GameObject bgIner;
	
	public GameObject buttonNext;
	
	public GameObject buttonPre;
	
	public GameObject winInstantiate;
	
	private GameObject win;
	
	public GAF.Core.GAFMovieClip movieClip;
	
	private int currentAction = 0;
	
	private bool isWin = false;
	
	private bool isLoadDone = false;
	
	private string streamingAssetsPath;
	
	private string persistentDataPath;
	
	private int temp;
	
	private int maxActionFrame;
	
	private int maxActionCount;
	
	private System.Collections.Generic.List<string> actionList = new System.Collections.Generic.List<string>();
	
	// Use this for initialization
	void Start () {
		ADControl.getInstance().ShowTableScreenEnum(TableScreenEnum.GAME.ToString());
		UIAlignment ();
		setCurrentGO();
		init();
		
		AudioManagerScript.getInstance().playEffect(2);
		
		ADControl.getInstance().IsCanShowRest=true;
		// Opens the rest panel when ADControl raises it; the handler is removed when the player
		// quits through the menu.
		ADControl.getInstance().PanelRestShowCallBack +=new ADControl.panelRestShow(onPanelRestShow);
		
	}
	
	private void onPanelRestShow(){
		// While the rest panel is open it can't open again; both flags are restored only on
		// "quit".
		ADControl.getInstance().IsCanShowRest = false;
		ADControl.getInstance().IsShow = true;
		GameObject panelExit = GameObject.Instantiate(panelExitInstantiate) as GameObject;
		panelExit.GetComponent<PanelExit>().initDelegate("xiuxi",(string paras)=>{
			if(paras.Equals("quit")){
				Destroy(panelExit);
				ADControl.getInstance().IsCanShowRest = true;
				ADControl.getInstance().IsShow = false;
			}
		});
	}
	
	// Update is called once per frame
	void Update () {
		
    	
	}
	
	private void UIAlignment()
	{

		if (UIadaptation.IsScreenAbove16_9){
			bg.transform.localScale = new Vector3(UIadaptation.ScreenScale_Base16_9,1,1);
		}
	}
	private void setCurrentGO(){
		keyMonitor.getInstance().CurrentReceiver = this.gameObject;
	}
	
	private void onKeyCode(KeyCode kc){
		if(kc == KeyCode.Escape){
			onButtonMenu(); 
		}
	}
	
	private void onLoadDone(){
		setEvent();
		
		setButton ();
		
		isLoadDone = true;
	}
	
	private void init(){
		buttonPre.SetActive (false);
		
		if (UIadaptation.IsScreenAbove16_9){
			bg.transform.localScale = new Vector3(UIadaptation.ScreenScale_Base16_9,1,1);
		}
		
		addMovieClip();
	}
	
	private void setEvent(){
		int actionNum = 1;
		// Probes action1, action2, and so on until a name is missing. maxActionCount is the number
		// of names found, wherever the sequences sit in the clip.
		while(true){
			string actionStr = "action" + actionNum;
			int index = (int)movieClip.sequenceNameToIndex(actionStr);
			if(index == -1){
				break;
			}else{
				maxActionCount = actionNum;
			}
			actionNum ++;
		}
	}
	/// <summary>
	/// Offsets add to the current position, so this runs once. 101 moves up 1, 102 to 199 and 208
	/// move up 0.3, and 203 moves by (0.6, 0.7); other values stay in place.
	/// </summary>
	private void addMovieClip(){
		if(Exchange.swfName == 101){
			movieClip.gameObject.transform.localPosition += new Vector3(0, 1, 0);
		}else if(Exchange.swfName >= 102 && Exchange.swfName <= 199){
			movieClip.gameObject.transform.localPosition += new Vector3(0, 0.3f, 0);
		}else if(Exchange.swfName == 208){
			movieClip.gameObject.transform.localPosition += new Vector3(0, 0.3f, 0);
		}else if(Exchange.swfName == 203){
			movieClip.gameObject.transform.localPosition += new Vector3(0.6f, 0.7f, 0);
		}
	}
	
	private void setButton(){
		// Example with three sequences: at step 0 only Next shows, at 1 or 2 both buttons show,
		// and at 3 Next hides and the win sound plays once. With no action1, maxActionCount is 0,
		// so the first call already counts as a win.
		if(currentAction <= 0){
			buttonPre.SetActive (false);
		}else{
			buttonPre.SetActive (true);
		}
		
		if(currentAction >= maxActionCount){
			buttonNext.SetActive (false);
			if(!isWin){                       //判断答案达到播放音效
				AudioManagerScript.getInstance().playWin();
				isWin = true; 
				GameObject go = GameObject.Instantiate(txInstantiate) as GameObject;
				GameObject.Destroy(go,0.7f);
			}
		}else{
			buttonNext.SetActive (true);
		}
	}
	
	private void unload(){
		movieClip.stop ();

		movieClip.clear (true);

		Resources.UnloadUnusedAssets ();
	}
	private void onButtonPre(){
		
		// The click sound plays even before loading finishes.
		AudioManagerScript.getInstance().playOMAButton();
		
		if(!isLoadDone)return;
		
		if(currentAction <= 0){return;}
		currentAction -- ;
		// Step 0 has no sequence, so the clip stops on its first frame instead.
		if(currentAction != 0)
		{
			string actionStr = "action" + currentAction;
			movieClip.setSequence(actionStr,true);	
		}
		else
		{
			movieClip.gotoAndStop(0);
		}
		setButton();
	}
	
	private void onButtonNext(){
		
		AudioManagerScript.getInstance().playOMAButton();
		
		if(!isLoadDone)return;
		
		if(currentAction >= maxActionCount){return;}
		currentAction ++ ;
		string actionStr = "action" + currentAction;
		movieClip.setSequence(actionStr,true);
		
		setButton();
	}
	
	private void onButtonMenu(){
		
		AudioManagerScript.getInstance().playOMAButton();
		
		if(!isLoadDone)return;
		
		// Blocks the rest panel while the exit dialog is up; "close" allows it again and "quit"
		// leaves the scene.
		ADControl.getInstance().IsCanShowRest = false;
		ADControl.getInstance().IsShow = true;
		GameObject panelExit = GameObject.Instantiate(panelExitInstantiate) as GameObject;
		panelExit.GetComponent<PanelExit>().initDelegate("fanhui",(string paras)=>{
			ADControl.getInstance().IsShow = false;
			if(paras.Equals("close")){
				ADControl.getInstance().IsCanShowRest = true;
			}else if(paras.Equals("quit")){
				// A new delegate on the same method and target compares equal, so this removes the
				// handler added in Start.
				ADControl.getInstance().PanelRestShowCallBack -=new ADControl.panelRestShow(onPanelRestShow);
				unload ();
				AudioManagerScript.getInstance().stopEffect();
				// A swfName up to 199 goes to menu1, 201 to 299 goes to menu2 and 301 to 399 goes
				// to menu3; other values load no scene.
				if(Exchange.swfName <= 199){
					Application.LoadLevel("menu1");
				}else if(Exchange.swfName >= 201 && Exchange.swfName <= 299){
					Application.LoadLevel("menu2");
				}else if(Exchange.swfName >= 301 && Exchange.swfName <= 399){
					Application.LoadLevel("menu3");
				}
			}
		});
	}
	
	private void onWin(){
		if(!isWin){               //判断答案达到播放音效
			AudioManagerScript.getInstance().playWin();
			isWin = true;
			win = GameObject.Instantiate(winInstantiate) as GameObject;
			win.GetComponent<tk2dCameraAnchor>().AnchorCamera = Camera.main;
			win.GetComponent<tk2dCameraAnchor>().AnchorOffsetPixels = new Vector2(160,170);
			// Spins the light a full turn every 3 seconds, repeating without end.
			win.transform.Find("light").transform.DORotate(new Vector3(0,0,360),3,RotateMode.FastBeyond360)
				.SetLoops(-1,LoopType.Restart);
			win.GetComponent<tk2dSpriteAnimator>().Play();
			// When the first animation ends, this plays "an2", shows p and, after a 1-second
			// delay, fades the four sprites over the 2-second tween.
			win.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = (k,t)=>{
				float deltaTime = 0;
				win.GetComponent<tk2dSpriteAnimator>().Play("an2");
				GameObject go1 = win.transform.Find("p").gameObject;
				GameObject go2 = win.transform.Find("s").gameObject;
				GameObject go3 = win.transform.Find("light").gameObject;
				go1.SetActive(true);
				win.transform.DOScaleZ(1,2).SetDelay(1).OnUpdate(()=>{
					deltaTime += Time.deltaTime;
					// deltaTime sums the seconds of tween updates, and halved it drives the fade:
					// 1 second gives alpha 0.5 and 2 seconds give 0, and Color.Lerp clamps beyond
					// that.
					Color color = Color.Lerp(Color.white,new Color(1,1,1,0),deltaTime/2);
					win.GetComponent<tk2dSprite>().color = color;
					go1.GetComponent<tk2dSprite>().color = color;
					go2.GetComponent<tk2dSprite>().color = color;
					go3.GetComponent<tk2dSprite>().color = color;
				}).OnComplete(()=>{
					if(win != null){
						Destroy(win);
					}
				});
			};
		}
	}
}
