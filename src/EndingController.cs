/*
 * Ending screen. It cycles the title text through five colors every 0.1 seconds. On close, it
 * plays the click sound, waits for the clip's length, shows an interstitial ad if one is loaded,
 * and then loads scene 0.
 */
using UnityEngine;
using System.Collections;

public class EndingController : MonoBehaviour
{
    UnityEngine.UI.Text textTitle;
    float prevTime;
    int colidx;
    Color[] cols = new Color[5];

    // Use this for initialization
    void Start()
    {
        GameObject goTitle = transform.FindChild("Text_Title").gameObject;
        textTitle = goTitle.GetComponent<UnityEngine.UI.Text>();

        prevTime = Time.time;

        cols[0] = new Color(0.95f, 0.95f, 0.95f);
        cols[1] = new Color(0.50f, 0.75f, 1.0f);
        cols[2] = new Color(0.50f, 1.00f, 0.75f);
        cols[3] = new Color(1.00f, 1.00f, 0.75f);
        cols[4] = new Color(1.00f, 0.75f, 0.75f);
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time - prevTime > 0.1f)
        {
            // The index is incremented after the read; once it passes 4 the check below wraps it
            // back to 0.
            textTitle.color = cols[colidx++];
            prevTime = Time.time;

            if (colidx > cols.Length - 1)
                colidx = 0;
        }
    }

    public void OnButtonClose()
    {
        AudioController.instance.playButtonClick();
        // Waiting the click clip's length lets the sound finish before the scene changes.
        StartCoroutine(WaitExit(AudioController.instance.fx_button_click.length));
    }

    IEnumerator WaitExit(float seconds)
    {
		yield return new WaitForSeconds(seconds);

		Admob.displayInterstitial();

		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
