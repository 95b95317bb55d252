using UnityEngine;

public class SortOrder : MonoBehaviour {
    public int sortOrder;
	// Use this for initialization
	void Start () {
        // Applied once at Start. Inspector changes after that have no effect.
        GetComponent<ParticleRenderer>().sortingOrder = sortOrder;

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
