/*
 * Wraps the ItselfAudio component on the object tagged "audio" in an eagerly created singleton,
 * and gates each play call on the sound switches in Exchange.
 */
using UnityEngine;

public class AudioManagerScript  {
	
	private bool isDebug = false;

	public ItselfAudio mainAudioScript;
	
	/// <summary>
	/// Built by the static initializer, so an object tagged "audio" carrying ItselfAudio must be in
	/// the scene when the class is first used.
	/// </summary>
	private static AudioManagerScript am = new AudioManagerScript();
	
	private AudioManagerScript() {
		if(!isDebug)
			mainAudioScript = GameObject.FindGameObjectWithTag("audio").GetComponent<ItselfAudio>();
	}
	
	public static AudioManagerScript getInstance(){
		
		return am;
	}
	public void setEffectCommon(AssetBundle bundle){
	    mainAudioScript.setEffectCommon (bundle);
    }
	public void playEffect(int i){
		
		if(isDebug) return;
		
		if(Exchange.effectSound == 1){
			mainAudioScript.playEffect(i);
		}
	}
	/// <summary>
	/// Stopping, listener and volume calls skip the switch check.
	/// </summary>
	public void stopEffect(){
		mainAudioScript.stopEffect();
		
	}
	public void playWin(){
		
		if(isDebug)return;
		
		if(Exchange.effectSound == 1){
			mainAudioScript.playWin();
		}
	}
	
	/// <summary>
	/// With background sound off, the music is stopped whatever isPlay says.
	/// </summary>
	public void playBG(bool isPlay){
		if(isDebug)return;
		if(Exchange.bgSound == 1){
			mainAudioScript.playBG(isPlay);
		}else{
			mainAudioScript.playBG(false);
		}
	}
	
	public void playButton(){
		if(isDebug)
			return;
		if(Exchange.effectSound == 1){
			mainAudioScript.playButton();
		}
	}
	
	/// <summary>
	/// 按钮音效
	/// </summary>
	/// <param name="t">按钮标记 menu back nextAction preAction</param>
	public void playButton(string t){
		// The tag t is not used; every tag plays the same button clip.
		if(isDebug)
			return;
		if(Exchange.effectSound == 1){
			mainAudioScript.playButton();
		}
	}
	
	public void playOMAButton(){
		if(isDebug)
			return;
		if(Exchange.effectSound == 1){
			mainAudioScript.playOMAButton();
		}
	}
	
	public void playFindButton(){
		if(isDebug)
			return;
		if(Exchange.effectSound == 1){
			mainAudioScript.playFindButton();
		}
	}
	
	public void playOMAMapButton(){
		if(isDebug)
			return;
		if(Exchange.effectSound == 1){
			mainAudioScript.playOMAMapButton();
		}
	}
	
	public void setListener(bool b){
		mainAudioScript.setListener(b);
	}
	public void setBGVolume(float v){
		mainAudioScript.setBGVolume(v);
	}
	
	public void playRoleSmile(){
		if(isDebug)return;
		if(Exchange.effectSound == 1){
			mainAudioScript.playRoleSmile();
		}
	}
}
