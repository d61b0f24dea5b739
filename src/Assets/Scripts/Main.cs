/*
 * Sington returns the last Main to wake, or null before any; GetUserData returns its one user data
 * record.
 */
using GameDataEditor;
using UnityEngine;

public class Main : MonoBehaviour {

    static Main single;
    public GDEUserDataData userData = new GDEUserDataData();

    void Awake() {
        single = this;
    }

    public static Main Sington() {
        return single;
    }

    public GDEUserDataData GetUserData() {
        return userData;
    }
}
