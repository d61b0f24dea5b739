/*
 * Toggles the button between two sprites through isStart, and on every click calls StartWipers on
 * the CarOtherfunction of CarParkGameRule.single.userCarbus.
 */
using UnityEngine;
using UnityEngine.UI;

public class RainBrushButton : MonoBehaviour
{
    public bool isStart = false;

    public Sprite ActivateSprite;
    public Sprite NoActivateSprite;

    public Image image;


    public void OnClickButton()
    {
        if(isStart == false)
        {
            isStart = true;
            image.sprite = ActivateSprite;
            CarParkGameRule.single.userCarbus.GetComponent<CarOtherfunction>().StartWipers();
        }
        else
        {
            isStart = false;
            image.sprite = NoActivateSprite;
            CarParkGameRule.single.userCarbus.GetComponent<CarOtherfunction>().StartWipers();
        }
    }
    void Start () {
		// Falls back to the Image on this object when none is assigned in the Inspector.
		if(image == null)
        {
            image = GetComponent<Image>();
        }
	}
}
