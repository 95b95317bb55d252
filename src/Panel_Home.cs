/*
 * Runs the home screen. The first visit in a run plays an intro video and sets up the screen when
 * it ends, and later visits set up at once. Setup takes the Escape receiver, starts music and the
 * pulsing start button, and subscribes to ADControl callbacks that reveal corner buttons, set an
 * icon and toggle sound. Pressing start or a successful mini game removes those subscriptions, and
 * start then loads the map scene. Escape opens an exit panel, and the remaining buttons forward to
 * ADControl.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class Panel_Home : MonoBehaviour {
	public GameObject panelExitInstantiate;
	public GameObject buttonStart;
	public GameObject bg;
	public GameObject videoControlInstantiate;
	public MediaPlayerCtrl videoControl;
	/// <summary>
	/// Being static, it keeps its value across scene loads, so the video plays once per run of the
	/// app.
	/// </summary>
	public static bool isMovie=false;
	public GameObject buttonIcon;
	public GameObject buttonParent,buttonOma,buttonApps;
	// Use this for initialization
	void Start () {
		if(!isMovie){
			isMovie=true;
			GameObject _videoControl=Instantiate(videoControlInstantiate)as GameObject;
			if(UIadaptation.IsScreenAbove16_9){
			}
			videoControl=_videoControl.GetComponent<MediaPlayerCtrl>();
			videoControl.OnEnd += OnVideoEnd;
			videoControl.OnReady += OnVideoReady;
			videoControl.OnVideoFirstFrameReady += OnVideoFirstFrameReady;
			// Playback starts in OnVideoReady, the renderer turns on at the first frame, and
			// OnVideoEnd destroys the player and calls init.
			videoControl.Load("htt.mp4");
		}
		else{
			init();
		}
	}
	
	void onPanelRestShow (){
		ADControl.getInstance().IsCanShowRest=false;
		ADControl.getInstance().IsShow=true;
		GameObject panelExit=Instantiate(panelExitInstantiate)as GameObject;
		panelExit.GetComponent<PanelExit>().initDelegate("xiuxi",delegate(string paras){
			if(paras.Equals("quit")){
				Destroy(panelExit);
				ADControl.getInstance().IsCanShowRest=true;
				ADControl.getInstance().IsShow=false;
			}
		});
	}

	void onIconShow(Sprite sprite){
		buttonIcon.SetActive(true);
		// The scale is 97 over the texture size, so a 194-pixel-wide texture gets an x scale of
		// 0.5.
		float X=97f/sprite.texture.width;
		float Y=97f/sprite.texture.height;
		buttonIcon.transform.Find("sprite").GetComponent<SpriteRenderer>().sprite=sprite;
		buttonIcon.transform.Find("sprite").transform.localScale=new Vector3(X,Y,1);
	}
	
	/// <summary>
	/// On success the screen gives up the Escape receiver and every ADControl subscription made in
	/// init, and stops effect sounds.
	/// </summary>
	void onMiniGame (string str){
		if(str.Equals("success")){
			keyMonitor.getInstance().CurrentReceiver=null;
			AudioManagerScript.getInstance().stopEffect();
			ADControl.getInstance().MiniGameCallBack-=onMiniGame;
			ADControl.getInstance().IconShowCallBack-=onIconShow;
			ADControl.getInstance().PanelRestShowCallBack-=onPanelRestShow;
			ADControl.getInstance().HomeButtonCallBack-=onHomeButton;
		}
	}
	
	void onHomeButton (string buttonName,object[] obs){
		// Each corner button is shown only when obs[0] is the string "1", so these names need at
		// least one argument.
		if(buttonName.Equals("leftTop")&&(obs[0] as string).Equals("1")){
			buttonParent.SetActive(true);
		}
		if(buttonName.Equals("rightTop")&&(obs[0] as string).Equals("1")){
			buttonOma.SetActive(true);
		}
		if(buttonName.Equals("rightBottom")&&(obs[0] as string).Equals("1")){
			buttonApps.SetActive(true);
		}
		// For leftBottom, obs[0] is a Sprite, sized like onIconShow but against 99 instead of 97.
		if(buttonName.Equals("leftBottom")&&obs!=null){
			Sprite sprite=obs[0]as Sprite;
			buttonIcon.SetActive(true);
			float x=99f/sprite.texture.width;
			float y=99f/sprite.texture.height;
			buttonIcon.transform.Find("sprite").GetComponent<SpriteRenderer>().sprite=sprite;
			buttonIcon.transform.Find("sprite").transform.localScale= new Vector3(x,y,1);
		}
		// effect and bg store 1 or 0 in Exchange and start or stop the matching sound.
		if(buttonName.Equals("effect")){
			if((obs[0] as string).Equals("1")){
				Exchange.effectSound=1;
			}
			else{
				Exchange.effectSound=0;
				AudioManagerScript.getInstance().stopEffect();
			}			
		}
		if(buttonName.Equals("bg")){
			if((obs[0] as string).Equals("1")){
				Exchange.bgSound=1;
				AudioManagerScript.getInstance().playBG(true);
			}
			else{
				Exchange.bgSound=0;
				AudioManagerScript.getInstance().playBG(false);
			}
			
		}
	}
	
	private void OnVideoFirstFrameReady(){
		if(UIadaptation.IsScreenAbove16_9){
		}
		videoControl.gameObject.GetComponent<MeshRenderer>().enabled=true;
	}
	
	private void OnVideoReady(){
		videoControl.SetVolume(0.4f);
		videoControl.GetComponent<MeshRenderer>().sortingLayerName="Default";
		videoControl.GetComponent<MeshRenderer>().sortingOrder=0;
		videoControl.Play();
	}
	
	private void OnVideoEnd(){
		videoControl.UnLoad();
		Destroy(videoControl.gameObject);
		init();
	}
	
	void init(){
		ADControl.getInstance().ShowTableScreenEnum(TableScreenEnum.HOME.ToString());
		AudioManagerScript.getInstance().setListener(true);
		keyMonitor.getInstance().CurrentReceiver=this.gameObject;
		// The start button scales to 1.1 over one second and back, looping without end until
		// onStart calls DOKill.
		buttonStart.transform.DOScale(new Vector3(1.1f,1.1f,1),1).SetLoops(-1,LoopType.Yoyo);	
		if(UIadaptation.IsScreenAbove16_9){
			bg.transform.localScale=new Vector3(UIadaptation.ScreenScale_Base16_9,1,1);
		}					
		AudioManagerScript.getInstance().playBG(true);
		AudioManagerScript.getInstance().playEffect(1);
		ADControl.getInstance().IsCanShowRest=true;
		// The matching removals of these ADControl handlers are in onStart and onMiniGame.
		ADControl.getInstance().PanelRestShowCallBack+=onPanelRestShow;
		// All corner buttons start hidden until ADControl reports them through onHomeButton.
		buttonIcon.SetActive(false);
		buttonParent.SetActive(false);
		buttonOma.SetActive(false);
		buttonApps.SetActive(false);
		ADControl.getInstance().MiniGameCallBack+=onMiniGame;
		ADControl.getInstance().IconShowCallBack+=onIconShow;
		ADControl.getInstance().HomeButtonCallBack+=onHomeButton;
	}
	
	/// <summary>
	/// Unsubscribes first and disables the collider so a second tap cannot run this again while the
	/// exit tween plays.
	/// </summary>
	void onStart () {
		ADControl.getInstance().MiniGameCallBack-=onMiniGame;
		ADControl.getInstance().IconShowCallBack-=onIconShow;
		ADControl.getInstance().PanelRestShowCallBack-=onPanelRestShow;
		ADControl.getInstance().HomeButtonCallBack-=onHomeButton;
		AudioManagerScript.getInstance().playOMAButton();
		buttonStart.transform.DOKill();
		float scale=buttonStart.transform.localScale.x;
		// The scale is read after DOKill, so a mid-pulse value such as 1.05 tweens to 1.155 and
		// back over 0.2 s before the map loads.
		buttonStart.transform.DOScale(new Vector3(scale*1.1f,scale*1.1f,1),0.1f).SetLoops(2,LoopType.Yoyo).OnComplete(delegate() {
			Application.LoadLevel("map");
		});
		buttonStart.GetComponent<BoxCollider>().enabled=false;		
	}
	
	void onKeyCode(KeyCode kc){
		if (kc==KeyCode.Escape || kc==KeyCode.JoystickButton1) {
			onQuit();
		}
	}
	
	void onQuit () {
		AudioManagerScript.getInstance().playOMAButton();
		ADControl.getInstance().IsCanShowRest=false;
		ADControl.getInstance().IsShow=true;
		GameObject panelExit=Instantiate(panelExitInstantiate)as GameObject;
		// A "close" result turns rest prompts back on, and "quit" ends the app.
		panelExit.GetComponent<PanelExit>().initDelegate("tuichu",delegate(string paras){
			ADControl.getInstance().IsShow=false;
			if (paras.Equals("close")) {
				ADControl.getInstance().IsCanShowRest=true;
			}else if(paras.Equals("quit")){
				Application.Quit();
			}
		});
	}

	void showGameCenter () {
		AudioManagerScript.getInstance().playOMAButton();
		ADControl.getInstance().ShowGameCenter();
	}

	void showGameRecommend () {
		AudioManagerScript.getInstance().playOMAButton();
		ADControl.getInstance().ShowGameRecommend();
	}

	void showIconAD () {
		AudioManagerScript.getInstance().playOMAButton();
		ADControl.getInstance().ShowIconAD();
	}

	void showParentsCenter () {
		AudioManagerScript.getInstance().playOMAButton();
		ADControl.getInstance().ShowParentsCenter();
	}
}
