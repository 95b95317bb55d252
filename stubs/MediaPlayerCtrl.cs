// Stand-in for the MediaPlayerCtrl video player plug-in, not its code: it shows no picture. Load of a
// file in StreamingAssets raises OnReady on the next frame; after Play, OnVideoFirstFrameReady on the
// next frame and OnEnd once length seconds have passed. A missing file raises none of them.
using System;
using System.IO;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public Action OnReady, OnVideoFirstFrameReady, OnEnd;
	public float length = 1f;
	string file;
	int state;
	float played;

	public void Load(string fileName)
	{
		if (!File.Exists(Path.Combine(Application.streamingAssetsPath, fileName))) { Engine.error("no video " + fileName); return; }
		file = fileName;
		state = 1;
		Engine.print("video " + file + " loaded");
	}

	public void Play() { if (state == 2) state = 3; }
	public void SetVolume(float volume) { }
	public void UnLoad() { state = 0; }

	void Update()
	{
		if (state == 1) { state = 2; if (OnReady != null) OnReady(); }
		else if (state == 3) { state = 4; played = 0; Engine.print("video " + file + " playing"); if (OnVideoFirstFrameReady != null) OnVideoFirstFrameReady(); }
		else if (state == 4 && (played += Time.deltaTime) >= length) { state = 0; Engine.print("video " + file + " ended"); if (OnEnd != null) OnEnd(); }
	}
}
