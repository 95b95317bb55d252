/*
 * Runs a door-style entry screen. On start it adjusts the layout for the screen shape, then either
 * takes the Escape receiver (when Exchange.swfName is 0) or moves its panels aside at once. onGoIn
 * locks input and swings both doors open, after which Update fades a white sprite in, moves the
 * panels away, tells the parent onShowSelect, fades back out and unlocks input. comeBack reverses
 * all of this, and Escape opens an exit panel.
 */
using UnityEngine;
using DG.Tweening;

public class InstantiateHome : MonoBehaviour {
	public GameObject panelExitInstantiate;
	public GameObject panel_door;
	public GameObject panel_bg;
	public GameObject door1,door2;
	public GameObject role1;
	public GameObject white;
	public GameObject[] p;
	/// <summary>
	/// Alpha step per frame for the white flash; its sign flips at full white so the same Update
	/// branch fades back out, and comeBack resets it to 0.04.
	/// </summary>
	private float flashTimeAdd = 0.04f;
	bool isFlash = false;
	float flashTime = 0f;
	float savePosY;
	public tk2dCamera camera;
	// Use this for initialization
	void Start () {
		UIAlignment();
		if(Exchange.swfName==0) setCurrentGO();
		else hide();
	}
	
	private void UIAlignment(){
		// Only when width is at least height are the camera field of view and the y of the door
		// panel and of p[5] scaled by getOnly(); p needs at least six elements, and savePosY keeps
		// the resulting y for comeBack.
		if(UIadaptation.getXY().x>=UIadaptation.getXY().y){
			camera.CameraSettings.fieldOfView=45*UIadaptation.getOnly();
			camera.transform.localPosition+=new Vector3(0,0,0);
			savePosY=panel_door.transform.localPosition.y*UIadaptation.getOnly();
			panel_door.transform.localPosition=new Vector3(0,savePosY,0);
			p[5].transform.localPosition=new Vector3(p[5].transform.localPosition.x,p[5].transform.localPosition.y*UIadaptation.getOnly(),0);
		}
		else{
			savePosY=panel_door.transform.localPosition.y;
		}
	}

	private void setCurrentGO(){
		keyMonitor.getInstance().CurrentReceiver=this.gameObject;
	}

	private void onKeyCode(KeyCode kc){
		// Rest prompts are disabled while the exit panel is open; the result "close" turns them
		// back on and "quit" ends the app.
		if (kc==KeyCode.Escape || kc==KeyCode.JoystickButton1) {
			AudioManagerScript.getInstance().playButton();
			ADControl.getInstance().IsCanShowRest=false;
			ADControl.getInstance().IsShow=true;
			GameObject panelExit=Instantiate(panelExitInstantiate)as GameObject;
			panelExit.GetComponent<PanelExit>().initDelegate("tuichu",delegate(string paras){
				ADControl.getInstance().IsShow=false;
				if (paras.Equals("close")) {
					ADControl.getInstance().IsCanShowRest=true;
				}else if(paras.Equals("quit")){
					Application.Quit();
				}
			});
		}
	}

	void Update(){
		// At 0.04 per frame the alpha reaches 1 after about 25 frames and then takes about 25 more
		// to fall back to 0.
		if(isFlash){
			flashTime+=flashTimeAdd;
			white.GetComponent<tk2dSprite>().color=new Color(1,1,1,flashTime);
			// Runs once per flash, since the step turns negative here; the panels are moved to y
			// 20 while the white covers the screen.
			if(flashTime>=1f){
				flashTimeAdd=-flashTimeAdd;
				panel_door.transform.localPosition=new Vector3(0,20,0);
				panel_bg.transform.localPosition=new Vector3(0,20,0);
				white.transform.position=new Vector3(0,0,0);
				transform.parent.SendMessage("onShowSelect");
			}
			// Input locked in onGoIn is released only here, at the end of the fade, not when the
			// doors finish turning.
			if(flashTime<=0f){
				isFlash=false;
				flashTime=0;
				LockScreen.getInstance().unlockAll();
				ADControl.getInstance().IsCanShowRest=true;
			}
		}
	}

	/// <summary>
	/// Restores the saved door panel y, closed doors and the initial flash state, then takes the
	/// Escape receiver again so the screen can be entered anew.
	/// </summary>
	void comeBack(){
		panel_door.transform.localPosition=new Vector3(0,savePosY,0);
		panel_bg.transform.localPosition=new Vector3(0,0,0);
		white.transform.position=new Vector3(0,0,0);
		door1.transform.localEulerAngles=Vector3.zero;
		door2.transform.localEulerAngles=Vector3.zero;
		isFlash=false;
		flashTime=0f;
		flashTimeAdd=0.04f;
		setCurrentGO();
		ADControl.getInstance().IsCanShowRest=true;
	}
	
	/// <summary>
	/// Uses the same off-screen placement the flash applies, so the door screen is skipped when
	/// Exchange.swfName is not 0.
	/// </summary>
	private void hide(){
		panel_door.transform.localPosition=new Vector3(0,20,0);
		panel_bg.transform.localPosition=new Vector3(0,20,0);
		white.transform.position=new Vector3(0,0,0);
	}
	/// <summary>
	/// Input stays locked through the 0.5 s door tweens; the flash starts only from door2's
	/// OnComplete.
	/// </summary>
	void onGoIn () {
		ADControl.getInstance().ShowTableScreenEnum(TableScreenEnum.SELECT_AGE.ToString());
		AudioManagerScript.getInstance().playButton ();
		LockScreen.getInstance().lockAll();
		door1.transform.DOLocalRotate(new Vector3(0,75,0),0.5f).SetEase(Ease.OutQuad);
		door2.transform.DOLocalRotate(new Vector3(0,-75,0),0.5f).SetEase(Ease.OutQuad).OnComplete(delegate(){
			isFlash=true;		
		});
	}
	/// <summary>
	/// Clearing the callback makes this run once per smile before the normal clip resumes.
	/// </summary>
	void onCompleteRole(tk2dSpriteAnimator s,tk2dSpriteAnimationClip c){
		role1.GetComponent<tk2dSpriteAnimator>().AnimationCompleted=null;
		role1.GetComponent<tk2dSpriteAnimator>().Play("normal");
	}
	void onRole () {
		AudioManagerScript.getInstance().playRoleSmile();
		role1.GetComponent<tk2dSpriteAnimator>().Play("smile");
		role1.GetComponent<tk2dSpriteAnimator>().AnimationCompleted=onCompleteRole;
	}
}
