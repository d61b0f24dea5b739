/*
 * SetShow moves parkArea by Yoffect along its local Y on every call, whether showing or hiding. It
 * then toggles busstop, or the child BusStop when busstop is unassigned.
 */
using UnityEngine;

public class ShowBusStop : MonoBehaviour {

    public bool isShow;

    public float Yoffect;//停车场偏移

    public GameObject busstop;//停车场

    public Transform parkArea;//场景根节点

    public void SetShow(bool bol)
    {
        parkArea.Translate(0, Yoffect, 0);

        if (!busstop)
           transform.FindChild("BusStop").gameObject.SetActive(bol);
        else
            busstop.SetActive(bol);

    }
}
