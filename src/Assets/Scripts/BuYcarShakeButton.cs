/*
 * Shake sets up and then plays the UITween entry named Shake.
 */
using UnityEngine;

public class BuYcarShakeButton : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

    public void Shake()
    {
        UITween.SetTweenShow("Shake");
        UITween.ShowTween("Shake");
    }

}
