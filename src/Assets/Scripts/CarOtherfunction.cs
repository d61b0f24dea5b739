/*
 * Each StartWipers call flips the wipers object between active and inactive.
 */
using UnityEngine;

public class CarOtherfunction : MonoBehaviour {

    public GameObject wipers;

    public void StartWipers() {
        wipers.SetActive(!wipers.activeSelf);
    }
}
