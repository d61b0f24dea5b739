using UnityEngine;
using DG.Tweening;

public class LightChange : MonoBehaviour
{
    Light slight;
    // Use this for initialization
    void Start()
    {
        slight = GetComponent<Light>();
        var seq = DOTween.Sequence();
        seq.Append(slight.DOColor(Color.red, 0.5f));
        seq.Append(slight.DOColor(Color.green, 0.5f));
        seq.Append(slight.DOColor(Color.blue, 0.5f));
        // -1 loops forever; Yoyo runs red, green, blue, then back again, 1.5s each way.
        seq.SetLoops(-1, LoopType.Yoyo);
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
