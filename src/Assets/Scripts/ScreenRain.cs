/*
 * Holds settings for screen raindrops: RectTransform lists, sprites, x and y ranges, a frequency
 * and a rain object. Start and Update do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenRain : MonoBehaviour {

    public List<RectTransform> allrains = new List<RectTransform>();
    public List<RectTransform> userains = new List<RectTransform>();

    public Sprite[] Raindrops;

    public float Max_x;
    public float Min_x;

    public float Max_y;

    public float Min_y;

    public float frequence;

    public GameObject rain;

    void Start () {
    }
	
	void Update () {
    }
}
