/*
 * Pushes four arrow objects outward (left, right, up and down) and lowers the attached
 * CanvasGroup's alpha over a fixed duration once StartFade is called. Start must run first so the
 * CanvasGroup is cached before Fade uses it.
 */
using UnityEngine;
using System.Collections;

public class ArrowAnimation : MonoBehaviour {

    public GameObject goArrowL;
    public GameObject goArrowT;
    public GameObject goArrowR;
    public GameObject goArrowB;

    private CanvasGroup cg;
    public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);
    public float duration = 0.2f;

    /// <summary>
    /// World units per frame, scaled by the curve value; it is added each frame rather than used as
    /// a total.
    /// </summary>
    private float distance = 16f;

    // Use this for initialization
    void Start () {
        this.cg = GetComponent<CanvasGroup>();
    }

    public void StartFade()
    {
        StartCoroutine(Fade());
    }

    System.Collections.IEnumerator Fade()
    {
        float startTime = Time.time;

        while (Time.time - startTime < this.duration)
        {
            // Curve value at normalized elapsed time, from 0 toward 1. The loop exits before the
            // time fraction reaches 1.
            float delta = this.curve.Evaluate((Time.time - startTime) / this.duration);

            Vector2 vec;
            
            // Reading into a Vector2 drops z, and writing it back sets each arrow's z to 0.
            vec = goArrowL.transform.position;
            vec.x += -distance * delta;
            goArrowL.transform.position = vec;

            vec = goArrowR.transform.position;
            vec.x += distance * delta;
            goArrowR.transform.position = vec;

            vec = goArrowT.transform.position;
            vec.y += distance * delta;
            goArrowT.transform.position = vec;

            vec = goArrowB.transform.position;
            vec.y += -distance * delta;
            goArrowB.transform.position = vec;

            // Alpha is reduced again every frame by the curve value, so the total fade depends on
            // how many frames run.
            cg.alpha -= 0.6f * delta;

            yield return null;
        }
    }
}
