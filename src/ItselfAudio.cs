/*
 * Plays the game's sounds from one persistent object. Music and numbered effects each use a fixed
 * AudioSource, so a new effect cuts off the previous one. Button, win and smile clips each get a
 * temporary AudioSource, destroyed once the clip's length has passed, so these sounds can overlap.
 */
using UnityEngine;
using System.Collections;

public class ItselfAudio : MonoBehaviour {
	
	public AudioSource m_AudioBG;
	
	public AudioSource m_AudioEffect;
	
	public AudioClip win;
	 
	public AudioClip buttonPress;
	
	public AudioClip smile;
	
	public AudioClip[] effects;
	
	public AudioClip acOmaButton;
	
	public AudioClip acFindButton;
	
	public AudioClip acOmaMapButton;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void Awake(){
		// Keeps the sources and clips alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	IEnumerator waitToDestroy(AudioSource au)
	{
		yield return new WaitForSeconds(au.clip.length);
		Destroy(au);
	}
	
	IEnumerator waitToDestroyAdd(AudioSource au,float t)
	{
		yield return new WaitForSeconds(au.clip.length + t);
		Destroy(au);
	}
	
	public void playOMAButton(){
		AudioSource audio = gameObject.AddComponent<AudioSource>();
		audio.clip = acOmaButton;
		// Zero keeps this button sound out of any reverb zone.
		audio.reverbZoneMix = 0.0f;
		audio.Play();
		StartCoroutine(waitToDestroy(audio));
	}
	
	public void playFindButton(){
		AudioSource audio = gameObject.AddComponent<AudioSource>();
		audio.clip = acFindButton;
		audio.reverbZoneMix = 0.0f;
		audio.Play();
		StartCoroutine(waitToDestroy(audio));
	}
	public void playOMAMapButton(){
		AudioSource audio = gameObject.AddComponent<AudioSource>();
		audio.clip = acOmaMapButton;
		audio.reverbZoneMix = 0.0f;
		audio.Play();
		StartCoroutine(waitToDestroy(audio));
	}
	
	public void setListener(bool b){
		// Needs an AudioListener on this object.
		GetComponent<AudioListener>().enabled = b;
	}
	public void setEffectCommon(AssetBundle bundle){
		// Loads the assets named "1" and "2" into effects[0] and effects[1], so effects needs at
		// least two slots.
		for(int i = 1; i <= 2; ++i){
      	   	effects[i - 1] = bundle.LoadAsset(i.ToString()) as AudioClip;
		}
  	}
	
	public void playWin(){
		AudioSource audio = gameObject.AddComponent<AudioSource>();
		audio.clip = win;
		audio.Play();
		StartCoroutine(waitToDestroy(audio));
	}
	
	public void playButton(){
		AudioSource audio = gameObject.AddComponent<AudioSource>();
		audio.clip = buttonPress;
		audio.Play();
		StartCoroutine(waitToDestroy(audio));
	}
	
	public void setBGVolume(float v){
		m_AudioBG.volume = v;
	}
	
	public void playBG(bool isPlay){
		if(isPlay){
			// Skips Play while the music is running, so repeated calls don't restart it.
			if(!m_AudioBG.isPlaying){
				m_AudioBG.Play();
			}
		}else{
			m_AudioBG.Stop();
		}
	}
	
	public void playRoleSmile(){
		AudioSource audio = gameObject.AddComponent<AudioSource>();
		audio.clip = smile;
		audio.Play();
		StartCoroutine(waitToDestroy(audio));
	}
	
	public void playEffect(int i){
		m_AudioEffect.Stop();
		m_AudioEffect.clip = null;
		// The index is 1-based: playEffect(2) plays effects[1].
		m_AudioEffect.clip = effects[i-1];
		m_AudioEffect.Play();
	}
	public void stopEffect(){
		m_AudioEffect.Stop();
		m_AudioEffect.clip = null;
	}
}
