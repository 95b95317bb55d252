using UnityEngine;

/// <summary>
/// Keeps this component past scene loads.
/// </summary>
public class ItselfMask : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
