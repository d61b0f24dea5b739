/*
 * Keeps the last instance to wake in a static field.
 */
using UnityEngine;

public class CarParkGameRule : MonoBehaviour {

    public static CarParkGameRule single;
    public GameObject userCarbus;

    void Awake() {
        single = this;
    }
}
