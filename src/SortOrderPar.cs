/*
 * Gives this object's renderer and those of three child emitters the same sorting order on Start.
 * stop and play then switch emission on or off for all four together.
 */
using UnityEngine;

public class SortOrderPar : MonoBehaviour {
    public GameObject child1, child2, child3;
    public int sortingOrder=10;
	// Use this for initialization
	void Start () {
        // Looks up the Renderer on the same GameObject as the emitter and sets it to sortingOrder
        // (default 10).
        GetComponent<ParticleEmitter>().GetComponent<Renderer>().sortingOrder = sortingOrder;
        child1.GetComponent<ParticleEmitter>().GetComponent<Renderer>().sortingOrder = sortingOrder;
        child2.GetComponent<ParticleEmitter>().GetComponent<Renderer>().sortingOrder = sortingOrder;
        child3.GetComponent<ParticleEmitter>().GetComponent<Renderer>().sortingOrder = sortingOrder;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Turning emit off stops new particles only; particles already emitted keep living out their
    /// lifetime.
    /// </summary>
    void stop()
    {
        GetComponent<ParticleEmitter>().emit = false;
        child1.GetComponent<ParticleEmitter>().emit = false;
        child2.GetComponent<ParticleEmitter>().emit = false;
        child3.GetComponent<ParticleEmitter>().emit = false;
    }
    /// <summary>
    /// Existing particles are cleared before emission resumes, so each play starts from an empty
    /// system.
    /// </summary>
    void play()
    {
        GetComponent<ParticleEmitter>().ClearParticles();
        child1.GetComponent<ParticleEmitter>().ClearParticles();
        child2.GetComponent<ParticleEmitter>().ClearParticles();
        child3.GetComponent<ParticleEmitter>().ClearParticles();
        GetComponent<ParticleEmitter>().emit = true;  
        child1.GetComponent<ParticleEmitter>().emit = true;  
        child2.GetComponent<ParticleEmitter>().emit = true;  
        child3.GetComponent<ParticleEmitter>().emit = true;  
    }

   

    
}
