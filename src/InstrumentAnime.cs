/*
 * When StartFade is called, slides the attached RectTransform down by distance along an animation
 * curve over duration seconds, measured from its anchored position at that call.
 */
using UnityEngine;
using System.Collections;

public class InstrumentAnime : MonoBehaviour {

    RectTransform rect;
    public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);
    public float duration = 0.2f;
    public float distance = 64f;
    Vector3 offset;

    // Use this for initialization
    void Start () {
        rect = GetComponent<RectTransform>();
    }

    public void StartFade()
    {
        // Capturing the position at each call makes repeated calls stack downward.
        offset = rect.anchoredPosition;
        StartCoroutine(Fade());
    }

    System.Collections.IEnumerator Fade()
    {
        float startTime = Time.time;

        while (Time.time - startTime < this.duration)
        {
            float delta = this.curve.Evaluate((Time.time - startTime) / this.duration);

            Vector2 vec = rect.anchoredPosition;
            // Set from the captured start rather than added each frame, so the result does not
            // depend on frame count.
            vec.y = offset.y - distance * delta;
            rect.anchoredPosition = vec;

            yield return null;
        }

        // The loop ends before the time fraction reaches 1, so the final position is set to the
        // curve's end value.
        Vector2 end = rect.anchoredPosition;
        end.y = offset.y - distance * this.curve.Evaluate(1f);
        rect.anchoredPosition = end;
    }
}
