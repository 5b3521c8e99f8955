/*
 * Handles the in-game menu: replay, next stage, launch, score board open and close, exit and
 * screenshot sharing. Most actions find GameController by tag and call into it. Next stage and
 * exit first play the click sound and wait for its length through WaitAction, so the sound is
 * heard before the scene changes. The score board pauses play by setting Time.timeScale to 0;
 * resume and exit set it back to 1. An application pause opens the same board unless it is already
 * showing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SocialConnector;
using System.IO;

public class MenuButtonController : MonoBehaviour {
	public GameObject goScoreBoardTint;
	public GameObject goScoreBoardCovered;
	public GameObject goScoreBoard;
	public AudioClip clipScoreBoard;

	static bool isReadyForRecording=false;        

	void Awake (){
	}

	// Update is called once per frame
	void Update () {

		// Escape toggles the score board, using the overlay's active state as the open or closed
		// flag.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (goScoreBoardCovered.activeSelf) {
				OnClickScoreResume ();
			} else {
				OnClickScoreBoard ();
			}
		}
	}

	/*
	 * リプレイ
	 */
	public void OnClickReplace()
	{
		// ゲームマネージャーにドロップ要求
		GameObject game = GameObject.FindWithTag ("GameController");
		// Replay reloads the hole through dropBall, so it costs a stroke.
		GameController gameController = game.GetComponent<GameController> ();
		// ゲーム状態を、「ボール待機中」にセット
		gameController.dropBall();	// 打ち直し
	}

	/*
	 * シーン切り替え
	 */
	public void OnClickNextStage()
	{
		AudioController.instance.playButtonClick();

		// The wait matches the click clip's length before the scene is switched.
		StartCoroutine (WaitAction (AudioController.instance.fx_button_click.length, () => {
			GameObject game = GameObject.FindWithTag ("GameController");
			GameController controller = game.GetComponent<GameController> ();
			controller.nextStage ();
		}));
	}

	/*
	 * ボール発射
	 */
	public void OnClickStart(){
		AudioController.instance.playButtonClick();

		// ゲームマネージャーにボール発射、開始を伝える
		GameObject game = GameObject.FindWithTag ("GameController");
		GameController gameController = game.GetComponent<GameController> ();

		// ゲーム開始処理開始
		gameController.startBall();

		// ゲージ非表示
		GameObject goAngleInst = GameObject.Find ("Canvas/AngleInstrument");
		InstrumentAnime angleInstAnime = goAngleInst.GetComponent <InstrumentAnime>();
		// Fades the angle gauge once the shot is under way.
		angleInstAnime.StartFade ();

		//プレイヤー操作用のUI表示
		GameObject goIcon = transform.FindChild ("Image_Yubi").gameObject;
		// Shows the finger icon that guides the player's control during play.
		goIcon.SetActive (true);
	}

	public void OnClickScoreBoard () {
		AudioController.instance.playClip(clipScoreBoard,0,1.0f);

		// ゲーム停止
		Time.timeScale = 0f;

		// ゲームマネージャー取得
		GameObject game = GameObject.FindWithTag ("GameController");
		// The board is filled before it is shown, so it opens on the current totals.
		GameController gameController = game.GetComponent<GameController> ();

		//スコアボードにスコア設定
		gameController.setScoreBoard();

		// スコアボードの表示
		goScoreBoardCovered.SetActive(true);

		// スコアボードの表示アニメーション
		var goOption = this.transform.FindChild ("Option").gameObject;
		goOption.GetComponent<Animator> ().SetTrigger ("open");
	}

	public void OnClickScoreResume () {
		AudioController.instance.playClip(clipScoreBoard,0,1.0f);
		Time.timeScale = 1f;

		// スコアボードの非表示アニメーション
		var goOption = this.transform.FindChild ("Option").gameObject;
		// The game resumes before the closing animation starts.
		goOption.GetComponent<Animator> ().SetTrigger ("close");
		goScoreBoardCovered.SetActive(false);
	}

	/*
	 * ゲームを抜ける
	 */
	public void OnClickExit () {
		// 歯車停止
		Time.timeScale = 1.0f;

		// timeScale is set back to 1 just before this because WaitForSeconds runs on scaled time
		// and would never finish while the board has the game paused.
		AudioController.instance.playButtonClick();

		StartCoroutine (WaitAction (AudioController.instance.fx_button_click.length, () => {
			if( GameController.instance.isGameOver ){
				// The interstitial ad is shown only when leaving after a game over.
				Admob.displayInterstitial();
			}
			SceneManager.LoadScene(0);
		}));
	}

	public void OnSocialShare(){

		// Screenshots rotate through ss1 to ss9: the stored counter goes up by one and wraps from
		// 10 to 1, so the oldest file is overwritten.
		int ssnum = PlayerPrefs.GetInt ("Screenshot_num", 0);
		ssnum++;
		if( ssnum > 9 ){
			ssnum = 1;
		}

		PlayerPrefs.SetInt ("Screenshot_num", ssnum);

		StartCoroutine( UploadPNG(ssnum) );
	}

	IEnumerator UploadPNG(int ssnum){

		// We should only read the screen buffer after rendering is complete
		yield return new WaitForEndOfFrame();
		// Create a texture for the trimmed screen area, RGB24 format
		int width = Screen.width;
		int height = Screen.height;
		// Trims 28% from the left and 8% from the right. For a 1000 px wide screen, offset_x is
		// 280 and trim_x is 360, so a 640 px strip starting at x 280 is captured.
		int offset_x = width * 28 / 100;
		int trim_x = offset_x + (width * 8 / 100);

		Texture2D tex = new Texture2D(width - trim_x, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(offset_x, 0, width - trim_x, height), 0, 0);
		tex.Apply();

		// Encode texture into PNG
		byte[] pngData = tex.EncodeToPNG();
		// The texture is destroyed once the PNG bytes are taken, to free it.
		Destroy (tex);

		// フォルダ
		string path = Application.persistentDataPath + "/" + "ss"+ssnum.ToString()+".png";

		// Write PNG to file
		File.WriteAllBytes(path, pngData);

		// Hands the saved file's path to the share plugin along with a hashtag and fixed text.
		SocialConnector.SocialConnector.Share(
			"#staticgolf",
			" http://www.golfapps.example/staticgolf/",
			path
		);
	}

	/// <summary>
	/// Waits in scaled time, so it stalls while Time.timeScale is 0.
	/// </summary>
	IEnumerator WaitAction(float seconds , System.Action fn){
		yield return new WaitForSeconds (seconds);
		fn ();
	}

	// ポーズ処理
	void OnApplicationPause(bool pauseStatus){
		// Only the pause event opens the board; returning from pause does nothing here, and the
		// board stays open until the player resumes.
		if (pauseStatus) {
			// リザルト画面が表示されていたら抜ける
			if( goScoreBoardCovered.activeSelf ){
				return;
			}

			// ゲーム停止
			Time.timeScale = 0f;

			// ゲームマネージャー取得
			GameObject game = GameObject.FindWithTag ("GameController");
			GameController gameController = game.GetComponent<GameController> ();

			//スコアボードにスコア設定
			gameController.setScoreBoard();

			// スコアボードの表示
			goScoreBoardCovered.SetActive(true);

			// スコアボードの表示アニメーション
			var goOption = this.transform.FindChild ("Option").gameObject;
			goOption.GetComponent<Animator> ().SetTrigger ("pause_open");
		}
	}

}
