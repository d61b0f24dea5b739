/*
 * Shows three badge objects when the garage's current car is unlocked and has an affordable locked
 * paint, an affordable locked wheel, or an affordable upgrade. Update counts freshLeftTime down
 * and calls FreshState, which re-reads the money and the car and resets the timer, so the checks
 * repeat about every freshInterval seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class GarageUnlockCheck : MonoBehaviour {

    public Garage targetGarage;
    public float freshInterval = 0.2f;
    /// <summary>
    /// Starts at 0, so the first Update drops it below zero and refreshes at once; while negative,
    /// Update does nothing.
    /// </summary>
    public float freshLeftTime;

    public GameObject paintUnlockAvailable;
    public GameObject tyreUnlockAvailable;
    public GameObject upgradeAvailable;

    public GameDataEditor.GDEUserDataData userData;
    public GameDataEditor.GDECarData preCarData;
    public int preCoinCount = -1;

    public void FreshState() {
        freshLeftTime = freshInterval;
        userData = Main.Sington().GetUserData();
        preCarData = targetGarage.GetNowCar();
        preCoinCount = userData.money;
        paintUnlockAvailable.SetActive(CheckItemUnlock(preCarData.paint_list, preCoinCount) && preCarData.isunlcok);
        tyreUnlockAvailable.SetActive(CheckItemUnlock(preCarData.wheel_list, preCoinCount) && preCarData.isunlcok);
        upgradeAvailable.SetActive(CheckUpgrade(preCarData, preCoinCount) && preCarData.isunlcok);
    }

    public bool CheckUpgrade(GameDataEditor.GDECarData targetCar, int coinCount) {
        bool isResult = false;
        // Any level other than 5 counts; e.g. 300 coins against an upgradeMoney of 300 passes.
        if (targetCar.currentLevel != 5 && coinCount >= targetCar.upgradeMoney) {
            isResult = true;
        }

        return isResult;
    }

    private bool CheckItemUnlock(List<GameDataEditor.GDEItemData> itemList, int coinCount) {
        bool isResult = false;
        for (int i = 0; i < itemList.Count; i++) {
            // True if at least one item is still locked and costs no more than coinCount; an empty
            // list gives false.
            if (!itemList[i].isunlcok && coinCount >= itemList[i].money) {
                isResult = true;
            }

        }

        return isResult;
    }

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    if (freshLeftTime >= 0) {
	        freshLeftTime -= Time.deltaTime;
	        if (freshLeftTime <= 0) {
	            FreshState();
	        }
	    }
	}
}
