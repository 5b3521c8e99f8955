/*
 * Fills the score board: each hole cell shows its stroke count and a star, and the total line
 * shows the sum.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreController : MonoBehaviour {
	/*
	 * スコア設定
	 */
	public void setScore(int roundno, int holeno, int score, int star){
		// holeno is 1-based, matching the Hole_N child names.
		GameObject go = transform.FindChild ("Score/Hole_" + holeno.ToString ()).gameObject;

		// score
		Image img = go. GetComponent<Image> ();
		Text text = go.GetComponentInChildren<Text> ();

		//ホールで打っているか
		if (score > 0) {
			text.text = score.ToString ();
			img.color = new Color (img.color.r, img.color.g, img.color.b, 1);
		} else {
			text.text = string.Empty;
		}

		// star
		GameObject goStar = transform.FindChild("Score/Hole_" + holeno.ToString() + "/Star").gameObject;
		if (goStar) {
			goStar.SetActive (star > 0);
		}

	}

	public void setScoreTotal(int roundno, int score){
		GameObject go = transform.FindChild ("Score/Text_Total").gameObject;
		Text text = go.GetComponent<Text> ();

		// A total of zero shows a dash instead of a number.
		if (score > 0) {
			text.text = score.ToString ();
		} else {
			text.text = "-";
		}
	}


}
