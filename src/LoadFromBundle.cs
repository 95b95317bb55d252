/*
 * Loads the asset bundle named by Exchange.swfName from streaming assets on start and uses it to
 * set up the GAF movie clip on this object. It then unloads the bundle while keeping the loaded
 * assets and tells the parent onLoadDone. getResource returns null when no bundle was loaded.
 */
using UnityEngine;
using System.Collections;
using GAF;
using GAF.Assets;
using GAF.Core;
using GAFInternal.Assets;
public class LoadFromBundle : MonoBehaviour {
	private AssetBundle m_Bundle = null;

	public GAFInternal.Assets.GAFTexturesResourceInternal getResource(string _ResourceName)
	{
		GAFInternal.Assets.GAFTexturesResourceInternal res=null;
		if(m_Bundle!=null)
		{
			res = m_Bundle.LoadAsset(_ResourceName, typeof(GAFInternal.Assets.GAFTexturesResourceInternal)) as GAFTexturesResourceInternal;
		}
		return res;
	}

	IEnumerator copy(){
		string filepath = Application.persistentDataPath+"/101.unity3d";
		string appDBPath;
		if(Application.platform==RuntimePlatform.Android){
			appDBPath = Application.streamingAssetsPath+"/101.unity3d";
		}
		else{
			appDBPath = "file://"+Application.streamingAssetsPath+"/101.unity3d";
		}
		WWW loadDB = new WWW(appDBPath);     
		while (!loadDB.isDone){ yield return loadDB; }
		System.IO.File.WriteAllBytes(filepath, loadDB.bytes);
		loadDB.Dispose();
		StartCoroutine(Load());
	}

	// Use this for initialization
	public void Start () {
		StartCoroutine(Load());
	}

	IEnumerator Load() {
		string Path;
		if(Application.platform==RuntimePlatform.Android){
			Path=Application.streamingAssetsPath+"/assetbundle/"+Exchange.swfName+".unity3d";
		}
		else{
			Path="file://"+Application.streamingAssetsPath+"/assetbundle/"+Exchange.swfName+".unity3d";
		}
		WWW www = new WWW(Path);
		while (!www.isDone){ yield return www; }
		m_Bundle = www.assetBundle;
		www.Dispose();

		setUpClip();
		// Unload(false) frees the bundle but keeps the assets already loaded from it, so the
		// initialized clip stays usable.
		if(m_Bundle!=null){
			m_Bundle.Unload(false);
		}
	}

	void setUpClip () {
		if(m_Bundle!=null){
			GAFAnimationAsset anim=null;
			anim = m_Bundle.LoadAsset(Exchange.swfName+"", typeof(GAF.Assets.GAFAnimationAsset)) as GAFAnimationAsset;
			GAFMovieClip mc = GetComponent<GAFMovieClip>();
			// Uses the timeline at index 1, so the animation asset must have at least two
			// timelines.
			mc.initialize(anim, (int)anim.getTimelines()[1].id);
			mc.usePlaceholder = false;
			mc.reload();
		}
		// The parent is told the load is done even when the bundle could not be loaded.
		gameObject.transform.parent.SendMessage("onLoadDone");
	}
}
