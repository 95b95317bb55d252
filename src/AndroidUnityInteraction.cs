/*
 * Boots the app: it loads the sound switches from PlayerPrefs into Exchange, takes the XOR key
 * from the tag of go and starts payment setup. It then fetches an encrypted bundle from
 * StreamingAssets with WWW and XORs a copy with that key. It passes the bundle to
 * AudioManagerScript for the shared effect clips and loads the home scene. The key is set before
 * loading starts because Decryption reads Exchange.soundKey.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AndroidUnityInteraction : MonoBehaviour {
	
	public bool isDeleteData;
	
	public GameObject go;
	
	void Start () {
		
		// Runs first so that a reset applies before the switches below are read back with their
		// default of 1.
		if(isDeleteData){
			PlayerPrefs.DeleteAll();
		}
		
		// Any stored value other than 1 counts as off. A missing key defaults to on, and on is
		// written back so the key exists.
		if(PlayerPrefs.GetInt("effectSound",1) == 1){
			PlayerPrefs.SetInt("effectSound",1);
			Exchange.effectSound = 1;
		}else{
			Exchange.effectSound = 0; 
		}
		
		if(PlayerPrefs.GetInt("bgSound",1) == 1){
			PlayerPrefs.SetInt("bgSound",1);
			Exchange.bgSound = 1;
		}else{
			Exchange.bgSound = 0;
		}
		
		Exchange.soundKey = go.tag;
		
		DontDestroyOnLoad(this);
				
		PaySys.getInstance().init();
				
		loadSoundCommon();		
		
	}
	
	public void loadSoundCommon(){
		string path = string.Empty;
		if ( Application.systemLanguage.Equals ( SystemLanguage.Chinese )  ||
            Application.systemLanguage.Equals ( SystemLanguage.ChineseSimplified )  || Application.systemLanguage.Equals ( SystemLanguage.ChineseTraditional ) ){
			if (Application.platform == RuntimePlatform.Android ) {
	     		path = Application.streamingAssetsPath +"/sytatraFiles/soundCommonB.sytatra";
			}else {
	            path = "file://" + Application.streamingAssetsPath + "/sytatraFiles/soundCommonB.sytatra";
	        }
      	}else{
			if (Application.platform == RuntimePlatform.Android ) {
	     		path = Application.streamingAssetsPath +"/sytatraFiles/soundCommonB.sytatra";
			}else {
	            path = "file://" + Application.streamingAssetsPath + "/sytatraFiles/soundCommonB.sytatra";
	        }
      	}
      	StartCoroutine(LoadSoundBytes(path));
	}
	
    IEnumerator LoadSoundBytes(string path) {

        WWW bundle = new WWW(path);
 
        while(!bundle.isDone) {

            yield return bundle;
        }
        byte[] data = bundle.bytes;
        bundle.Dispose();
        byte[] decryptedData = Decryption(data);
        data = null;
        LoadSoundAsset(decryptedData);
    }

    void LoadSoundAsset(byte[] decryptedData) {

        Dictionary<string, AudioClip> assetTable = new Dictionary<string, AudioClip>();
        AssetBundle bundle = AssetBundle.LoadFromMemory(decryptedData);
        AudioManagerScript.getInstance ().setEffectCommon(bundle);

        // Passing false frees the bundle but keeps the clips already loaded from it.
        bundle.Unload(false);
        Resources.UnloadUnusedAssets();
       	Application.LoadLevel ("home");
    }

    byte[] Decryption(byte[] data) {

        // Works on a copy so the downloaded array stays unchanged.
        byte[] newdata = new byte[data.Length];
        for (int i = 0; i < data.Length; i++) {

            newdata[i] = data[i];
        }
        string key = Exchange.soundKey;
        packXor(newdata,newdata.Length,key);
        return newdata;
    }

    private void packXor(byte[] _data, int _len, string _pstr) {

        int lstr = _len;
        int lpwd = 0;
        // The key repeats over the data: with a 3-character key, bytes 0, 1 and 2 use key
        // characters 0, 1 and 2, and byte 3 wraps back to character 0. Applying it twice restores
        // the input.
        for (int i = 0; i < lstr; i++) {

            if (lpwd >= _pstr.Length)
                lpwd = 0;
            _data[i] ^= (byte)_pstr[lpwd++];
        }
    }
}
