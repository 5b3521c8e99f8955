/*
 * Runs one hole of play and the game around it. Static counters for strokes, lives, stage and
 * start position outlive scene reloads, while the per-scene instance wires up the UI and shows the
 * out, poison, retry and clear messages. Other scripts reach it through the static instance set in
 * Awake. A lost ball shakes its message, then either spends a life and reloads the scene or ends
 * the game. A holed ball records the score through UserData, advances the stage and offers the
 * next-stage button, and init resets the statics for a new game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the newest GameController, so after each reload it points at the current
	/// scene's copy.
	/// </summary>
	public static GameController instance;

	public float init_pos_y = 3.5f;

	/// <summary>
	/// Static so the stroke count survives the scene reload done by dropBall; it is cleared by init
	/// and after each holed ball.
	/// </summary>
	private static int hit = 0;		// 打数
	private static int current_round;	// 現在のラウンド
	/// <summary>
	/// Lives left; setLife hides the stock images above this count.
	/// </summary>
	private static int life = Config.Parameter.MAX_NUM_BALL_STOCKS;
	private static int current_stage;	// 現在のステージ
	private static float startposX = Config.Parameter.INIT_BALL_POSITION;	// 開始位置ｘ
	private static float startposY;  // 開始位置ｙ

	private GameObject canvas;
	public string zoneId ;
	private GameObject goTextMessage;
	private GameObject goButtonNext;
	private GameObject goButtonPenalty;
	private GameObject goButtonStart;
	private GameObject goButtonTitle;
	private GameObject goScoreBoard;

	/// <summary>
	/// Set true by ground colliders. It is an instance field, so each reload starts it at false,
	/// and a ball holed without any ground contact counts as an aerial finish.
	/// </summary>
	private bool ground_touch;
	/// <summary>
	/// Once set, outofBall and stuckBall return early, so a ball that has already been holed is not
	/// also counted as out or stuck.
	/// </summary>
	private bool isHoleIn;
	public bool isGameOver;

	public bool IsHoleIn{
		get{ return isHoleIn;}
	}

	/// <summary>
	/// Must run before a new game because the statics would otherwise carry over the previous
	/// game's strokes, lives, stage and start position.
	/// </summary>
	public static void init(){
		hit = 0;
		life = Config.Parameter.MAX_NUM_BALL_STOCKS;
		BallController.resetHealth ();
		current_round = 0;
		current_stage = 0;
		startposX = Config.Parameter.INIT_BALL_POSITION;
		startposY = 0;
		UserData.Instance.initScore ();
		Admob.requestInterstitial ();
	}

	/*
	 * スコアの取得
	 */
	public static int getScore(int nIndex){
		return UserData.Instance.getScore (0,nIndex);
	}

	/// <summary>
	/// Awake assigns instance and finds the canvas before any Start runs, so Start here and other
	/// scripts can rely on both.
	/// </summary>
	void Awake(){
		instance = this;
		// AudioListner量設定（GetVolume）
		AudioListener.volume = UserData.getAudioVolume(UserData.Instance.Volume);
		canvas = GameObject.FindGameObjectWithTag ("MainUI");
	}

	// Use this for initialization
	void Start () {

		//Uiセット
		goTextMessage = canvas.transform.FindChild("Text_Message").gameObject;
		goButtonNext = canvas.transform.FindChild("Button_NextStage").gameObject;
		goButtonPenalty = canvas.transform.FindChild("Button_Penalty").gameObject;
		goButtonStart = canvas.transform.FindChild("Button_Start").gameObject;
		goButtonTitle = canvas.transform.FindChild("Button_Title").gameObject;
		goScoreBoard = canvas.transform.FindChild("Option/ScoreBoard").gameObject;

		//Ui非アクティブ
		goButtonNext.SetActive(false);
		goTextMessage.SetActive(false);
		goButtonPenalty.SetActive(false);
		goButtonStart.SetActive(true);
		goButtonTitle.SetActive(false);

		//ライフ設定
		setLife();
		//スコア設定
		setScore();

		//ステージ数表示
		GameObject goTextStageNo = canvas.transform.FindChild("Image_Stage/Text_Stage").gameObject;
		Text textStage = goTextStageNo.GetComponent<Text>();
		// current_stage is zero-based, so the first stage shows as Lv 1.
		textStage.text = "Lv " + (current_stage + 1);
	}
	
	/*
	 * アウト
	 */
	public void outofBall(){
		// イン直後のホール判定外判定はスルーする
		if (isHoleIn) {
			return;
		}

		//効果音
		AudioController.instance.playOB();

		// プレイヤーの非表示
		GameObject goBall = GameObject.FindGameObjectWithTag ("Player");
		// Hiding the ball stops its collisions while the message plays; the reload in dropBall
		// brings it back.
		goBall.SetActive (false);

		//復活
		revivalBall ("OB !");

	}

	/*
	 * 死
	 */
	public void deadBall(){
		//復活
		revivalBall ("POISON !");
	}

	/*
	 * 復活
	 * 
	 */
	void revivalBall(string str_cause){
		// エラー文言表示
		goTextMessage.SetActive(true);
		Text text = goTextMessage.GetComponent<Text> ();
		text.color = new Color (1, 0, 1);
		text.text = str_cause;

		// The coroutine animates the message and then decides between losing a life and game over.
		StartCoroutine(TrembleText(text));
	}

	/*
	 * テキストを揺らす
	 */
	IEnumerator TrembleText(Text text){
		// Ten steps 0.05 s apart alternate the offset between -3 and +3 on both axes, five of
		// each, so the text jitters and ends where it began.
		for (int i = 0 ; i < 10 ; i++) {
			Vector3 pos = text.transform.position;
			pos.x += (i%2 > 0)? 3:-3;
			pos.y += (i%2 > 0)? 3:-3;
			text.transform.position = pos;
			yield return new WaitForSeconds (0.05f);
		}

		yield return new WaitForSeconds (0.5f);

		// 残機数が０か
		if (life > 0) {
			// A loss while life is already 0 ends the game; otherwise one life is spent, health is
			// restored and the scene reloads.
			life--;
			setLife ();
			BallController.resetHealth ();
			//ドロップ・再生成
			dropBall ();
		}else {
			gameover ();
		}
	}

	/*
	 * スタック
	 */
	public void stuckBall(){
		// イン直後の物理挙動再判定はスルーする
		if (isHoleIn) {
			return;
		}

		//効果音
		AudioController.instance.playStuck();

		//ゴール更新
		goTextMessage.SetActive(true);
		Text text = goTextMessage.GetComponent<Text> ();
		text.color = new Color (1, 0, 1);
		text.text = "RETRY";

		//ボール復帰（ドロップ）
		StartCoroutine(WaitShowText(1.0f));
	}

	/*
	 * ボールの静止待ち
	 */
	IEnumerator WaitShowText(float seconds){
		yield return new WaitForSeconds(seconds);

		//次のボールドロップ
		dropBall();
	}

	/*
	 * ゲームオーバー処理
	 */
	void gameover(){
		// エラー文言表示
		goTextMessage.SetActive(true);
		Text text = goTextMessage.GetComponent<Text> ();
		text.color = new Color (1, 0, 0);
		text.text = "GAME OVER";

		// Read by the exit button to decide whether to show an interstitial ad.
		isGameOver = true;

		// ゲームオーバー・タイトルへ
		goButtonTitle.SetActive(true);
	}

	/*
	 * ボールドロップ
	 */
	public void dropBall(){
		//打数加算
		hit++;

		// リセットが行われたら、当たり判定を有効にする
		GameObject[] goBar = GameObject.FindGameObjectsWithTag("Bar");
		foreach( GameObject go_bar in goBar ){
			Collider2D cd = go_bar.GetComponent<Collider2D>();		
			BarController sc_bar = go_bar.GetComponent<BarController>();
			if( sc_bar.isTouched()){
			}
		}

		//シーン再読み込み
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}

	/*
	 * ボール発射
	 */
	public void startBall(){
		// A launch hides Start, refreshes the camera offset, opens the safety bar in timed steps
		// and fades the aim guide; each tag lookup takes element 0, so at least one object must
		// carry each tag.
		goButtonStart.SetActive(false);

		// バレルカメラ設定
		GameObject goCamera = GameObject.FindGameObjectsWithTag("MainCamera")[0];
		CameraController sc = goCamera.GetComponent<CameraController>();
		sc.updateOffset();

		//セーフティーバーの解放
		GameObject goSaftyBar = GameObject.FindGameObjectsWithTag("SaftyBar")[0];
		SaftyBarController scSaftyBar = goSaftyBar.GetComponent<SaftyBarController> ();
		scSaftyBar.releaseSafty();

		//ボール発射ガイドの停止
		GameObject goGuide = canvas.transform.FindChild("PreviewGuide").gameObject;
		ArrowAnimation arrowAnime = goGuide.GetComponent<ArrowAnimation>();
		arrowAnime.StartFade();

	}

	public void enablePenaltyButton(){
		goButtonPenalty.SetActive(true);
	}
		
	/*
	 * イン時処理
	 */
	public void cupinBall(int nType){
		// nType 1 means the ball was holed without touching ground; any other value is a normal
		// clear.
		isHoleIn = true;

		// インメッセージ表示
		goTextMessage.SetActive(true);
		Text text = goTextMessage.GetComponent<Text> ();

		// ダイレクトイン判定
		if (nType == 1) {
			text.color = new Color (1.0f, 1.0f, 0);
			text.text = "AERIAL FINISH !!";
		} else {
			text.color = new Color (0.484375f, 0.96875f, 0);
			text.text = "HOLE CLEAR !";
		}

		// スコア記録
		UserData.Instance.setScore (current_round , current_stage , hit , ground_touch);

		// インデックス処理
		resetHit();
		current_stage++;	// 現在の蔵のステージ
		// The advanced value is saved as the count of holes completed.
		UserData.Instance.Hole_complete = current_stage;	// 保存されているステージ

		// ネクストステージ
		goButtonNext.SetActive (true);

		//位置リセット
		startposX = Config.Parameter.INIT_BALL_POSITION;
	}
	public void nextStage(){
		// After the last hole, current_stage equals MAX_HOLE and the ending scene loads. Otherwise
		// the next build index loads, so the holes must sit in consecutive build order.
		if (current_stage == Config.Parameter.MAX_HOLE) {
			UserData.Instance.updateScore ();	// プレイ日を記録
			SceneManager.LoadScene ("ending");
		} else {
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);
		}
	}
	/*
	 * 打ち数追加
	 */
	public void addHit(){
		hit++;
	}

	/*
	 * 打ち数リセット
	 */
	public void resetHit(){
		hit = 0;
	}

	/*
	 * 打ち数取得
	 */
	public int getHit(){
		return hit;
	}

	/*
	 * スコア（打ち数・残基）
	 */
	public void setScore(){
		
		//ball hit
		GameObject goObject = GameObject.Find("/Canvas/Text_Score");
		Text textScore = goObject.GetComponent<Text>();
		// Start calls this after each reload, so the display always shows the static stroke count.
		textScore.text = hit.ToString();
	}

	//ゲームリザルト画面に累計を表示
	public void setScoreBoard(){
		// Sums every round and hole from UserData into one total and passes 1-based round and hole
		// numbers to ScoreController; the total always goes to round 1.
		int nTotalScore = 0;
		ScoreController sc = goScoreBoard.GetComponent<ScoreController>();

		for(int i = 0; i < Config.Parameter.MAX_ROUND; i++){
			for(int j = 0; j < Config.Parameter.MAX_HOLE ; j++){
				int score = UserData.Instance.getScore(i,j);
				int star = UserData.Instance.getStar(i,j);
				nTotalScore += score;

				sc.setScore(i+1,j+1, score, star);
			}
		}

		sc.setScoreTotal (1, nTotalScore);
	}

	/*
	 * 残機設定
	 */
	public void setLife(){

		GameObject goObject = GameObject.Find("/Canvas/Life");

		// Hides stock images from the maximum down to life + 1. With a maximum of 3 and life 1,
		// Image_Stock_3 and Image_Stock_2 are hidden. Nothing is reshown here, because each reload
		// rebuilds the UI.
		for (int i = Config.Parameter.MAX_NUM_BALL_STOCKS; i > life; i--) {
			string imgNo = i.ToString ();
			GameObject goLife = goObject.transform.FindChild ("Image_Stock_" + imgNo).gameObject; 
			goLife.SetActive (false);
		}
	}

	/*
	 * startposX
	 */
	public float getStartPos(){
		return startposX;
	}

	public float getStartPosY(){
		// 通過権発動ステージのみ
		if (hit == 0) {
			startposY = init_pos_y;
		}

		return startposY;
	}

	void OnApplicationQuit(){
		// Persists user data when the application quits.
		UserData.Instance.save();
	}

	public bool Ground_touch {
		get {
			return ground_touch;
		}
		set {
			ground_touch = value;
		}
	}
}
