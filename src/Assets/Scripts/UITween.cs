/*
 * Each UITween joins a static list in Awake and leaves it in OnDestroy, so the static methods find
 * all whose GameObject has a given name, inactive ones included: SetTweenShow activates them and
 * ShowTween nudges each by offset and back.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UITween : MonoBehaviour {

    static List<UITween> tweens = new List<UITween>();
    public Vector3 offset = new Vector3(10, 0, 0);

    void Awake() {
        tweens.Add(this);
    }

    void OnDestroy() {
        tweens.Remove(this);
    }

    public static void SetTweenShow(string name) {
        foreach (UITween tween in tweens.FindAll(t => t.gameObject.name == name)) {
            tween.gameObject.SetActive(true);
        }
    }

    public static void ShowTween(string name) {
        foreach (UITween tween in tweens.FindAll(t => t.gameObject.name == name)) {
            // Read once, so the return leg ends where the nudge began.
            Vector3 from = tween.transform.position;
            Sequence seq = DOTween.Sequence();
            seq.Append(tween.transform.DOMove(from + tween.offset, 0.1f));
            seq.Append(tween.transform.DOMove(from, 0.1f));
        }
    }
}
