using UnityEngine;

public class PreLoad : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
        // Builds UserData early so its constructor loads the sound flags before other scenes use
        // them.
        UserData.getInstance();
        // Keeps this GameObject across scene loads.
        DontDestroyOnLoad(this);
    }

	// Update is called once per frame
	void Update()
	{

	}
}
