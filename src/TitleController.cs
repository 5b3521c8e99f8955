/*
 * Drives the title screen. Awake signs in, caches the option UI, and restores volume and drag
 * sensitivity from UserData. Start fills the best-total badge and the per-hole scoreboard. The
 * button handlers play a click, toggle the option panel and the scoreboard slide, and cycle the
 * volume. Starting a game saves settings, then loads Main once the click clip has played. Settings
 * are also saved on quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System;

public class TitleController : MonoBehaviour {

	private GameObject goTint;
	private GameObject goOption;
	private Slider sldDragSense;
	private Button btnVolume;
	private int volume;
	public Sprite sprVolume_0;
	public Sprite sprVolume_1;
	public Sprite sprVolume_2;
	public AudioClip clipButtonClick;
	private bool isScoreBoardOpen = false;

	public bool IsScoreBoardOpen { get { return isScoreBoardOpen; } }

	/// <summary>
	/// timeScale is reset to 1 because WaitAction's WaitForSeconds runs on scaled time and would
	/// never finish at 0.
	/// </summary>
	void Awake() {
		Time.timeScale = 1;
		Application.targetFrameRate = 60;

		// The callback may run later. Only a successful sign-in makes the leaderboard button
		// interactable.
		SocialManager.Instance.login((bool success) => {
			if (success) {
				GameObject goLeaderButton = transform.FindChild("Button_Leaderboard").gameObject;
				Button btnLeaderButton = goLeaderButton.GetComponent<Button>();
				btnLeaderButton.interactable = true;
			}
		});

		goTint = transform.FindChild("OptionTint").gameObject;
		goOption = transform.FindChild("OptionGroup").gameObject;

		GameObject goVolume = transform.FindChild("Button_Volume").gameObject;
		btnVolume = goVolume.GetComponent<Button>();

		volume = UserData.Instance.Volume;
		// setVolume sets the button sprite and AudioListener volume, then writes the value back to
		// UserData.
		setVolume(volume);

		GameObject goSlider = goOption.transform.FindChild("Slider").gameObject;
		sldDragSense = goSlider.GetComponent<Slider>();
		sldDragSense.value = UserData.Instance.Drag_Sense;

		isScoreBoardOpen = false;
	}

	void Start() {
		//クリアスコア記録を表示
		int total_score = UserData.Instance.getBestScoreTotal();
		GameObject goImageScore = transform.FindChild("Image_Score").gameObject;
		// A best total of 0 means no best run is stored, so the badge is hidden.
		if (total_score > 0) {
			goImageScore.SetActive(true);
			GameObject goTextScoreV = transform.FindChild("Image_Score/Text_ScoreValue").gameObject;
			Text txtScoreV = goTextScoreV.GetComponent<Text>();
			txtScoreV.text = total_score.ToString();
		} else {
			goImageScore.SetActive(false);
		}

		//ハイスコアボードのスコアをセット
		setScoreBoard();
	}

	void Update() {
		// Escape, which is the Android back key, closes the option panel if it is open and
		// otherwise quits.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (goOption.activeSelf) {
				OnTitleOptionBack();
			} else {
				Application.Quit();
			}
		}
	}

	public void OnTitleStart() {
		AudioController.instance.playClip(clipButtonClick, 0, 1.0f);
		// Settings are saved before the scene changes. The load is delayed by the click clip's
		// length, then GameController.init runs before Main is loaded.
		UserData.Instance.save();
		StartCoroutine(WaitAction(clipButtonClick.length, delegate {
			GameController.init();
			SceneManager.LoadScene("Main");
		}));
	}

	IEnumerator WaitAction(float seconds, System.Action fn) {
		yield return new WaitForSeconds(seconds);
		fn ();
	}

	public void OnTitleOption() {
		AudioController.instance.playClip(clipButtonClick, 0, 1.0f);

		goTint.SetActive(true);
		goOption.SetActive(true);
	}

	public void OnTitleOptionBack() {
		AudioController.instance.playClip(clipButtonClick, 0, 1.0f);

		// The slider value reaches UserData only when the panel closes; save() persists it later.
		UserData.Instance.Drag_Sense = sldDragSense.value;
		
		goTint.SetActive(false);
		goOption.SetActive(false);
	}

	public void OnOptionVolume() {
		// Cycles the volume 0 → 1 → 2 → 0.
		volume++;
		if (volume > 2) {
			volume = 0;
		}

		setVolume(volume);

		AudioController.instance.playClip(clipButtonClick, 0, 1.0f);
	}

	private void setVolume(int volume) {
		Sprite spr;
		// Any value other than 0 or 1 shows the loudest sprite, matching getAudioVolume's default
		// of full volume.
		switch (volume) {
			case 0:
				spr = sprVolume_0;
				break;
			case 1:
				spr = sprVolume_1;
				break;
			default:
				spr = sprVolume_2;
				break;
		}
		Image btn_image = btnVolume.GetComponent<Image>();
		btn_image.sprite = spr;

		AudioListener.volume = UserData.getAudioVolume(volume);
		UserData.Instance.Volume = volume;
	}

	private void OnApplicationQuit() {
		UserData.Instance.save();
	}

	//上下スライド（ハイスコア確認版）
	public void OnButtonHighscoreOpen() {
		AudioController.instance.playClip(clipButtonClick, 0, 1.0f);

		GameObject goScoreBoard = transform.FindChild("ScoreBoard").gameObject;
		Animator animBoard = goScoreBoard.GetComponent<Animator>();

		GameObject goTitle = GameObject.FindGameObjectWithTag("Title");
		Animator animTitle = goTitle.GetComponent<Animator>();

		//ハイスコアボードを上下スライド
		if (isScoreBoardOpen) {
			animBoard.SetTrigger("close");
			animTitle.SetTrigger("right");
			isScoreBoardOpen = false;
		} else {
			animBoard.SetTrigger("open");
			animTitle.SetTrigger("left");
			isScoreBoardOpen = true;
		}
	}

	public void setScoreBoard() {
		// Only round 0 is read. Hole index i maps to UI object Hole_(i+1), so i 0 → Hole_1.
		for (int i = 0; i < Config.Parameter.MAX_HOLE; i ++) {
			int score = UserData.Instance.getBestScore(0, i);
			int star = UserData.Instance.getBestStar(0, i);
			setScore(i + 1, score, star);
		}
	}

	private void setScore(int holeno, int score, int star) {
		GameObject goHole = transform.FindChild("ScoreBoard/Score/Hole_" + holeno.ToString()).gameObject;
		Image imgHole = goHole.GetComponent<Image>();
		Text txtHole = goHole.GetComponentInChildren<Text>();
		// A score of 0 means the hole is not cleared, so the text is blanked and the image keeps
		// its alpha. A clear forces alpha to 1.
		if (score > 0) {
			txtHole.text = score.ToString();
			imgHole.color = new Color(
				imgHole.color.r,
				imgHole.color.g,
				imgHole.color.b,
				1.0f
			);
		} else {
			txtHole.text = string.Empty;
		}

		GameObject goStar = transform.FindChild("ScoreBoard/Score/Hole_" + holeno.ToString() + "/Star").gameObject;
		// The star shows only when the stored best earned one for that hole.
		if (goStar) {
			goStar.SetActive(star > 0);
		}
	}

	public void OnClickLeaderboard() {
		SocialManager.Instance.showLeadersBoard();
	}
}
