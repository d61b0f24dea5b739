/*
 * Holds the car records; GetNowCar indexes them by nowCar and throws when nowCar is out of range.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

public class Garage : MonoBehaviour {

    public List<GDECarData> cars = new List<GDECarData>();
    public int nowCar;

    public GDECarData GetNowCar() {
        return cars[nowCar];
    }
}
