/*
 * Process-wide singleton holding settings and per-hole scores, loaded from PlayerPrefs when first
 * accessed. The current run is collected in scoredata through initScore and setScore. updateScore
 * reports the total to the leaderboard, compares it with the stored best, and on improvement
 * copies it into highscoredata and PlayerPrefs. save() writes volume, drag sense, hole progress
 * and eye level; best scores are written only by updateScore.
 */
using UnityEngine;

public class UserData {

	public static UserData Instance {
		get { return instance; }
	}
	private static UserData instance = new UserData();

	/// <summary>
	/// Both arrays are indexed by hole, 0 to MAX_HOLE-1, and accessors index by hole alone.
	/// </summary>
	private ScoreData[] scoredata = new ScoreData[Config.Parameter.MAX_HOLE];
	private ScoreData[] highscoredata = new ScoreData[Config.Parameter.MAX_HOLE];

	private int best_hole_complete;
	private int hole_complete;
	public int Hole_complete { set { hole_complete = value; } }

	private int volume;
	public int Volume { get { return volume; } set { volume = value; } }

	private float drag_sense;

	private int eye_level;
	public int Eye_level { get { return eye_level; } }

	private bool is_score_update;
	public bool Is_score_update { get { return is_score_update; } }

	//コンストラクタ
	private UserData() {
		load();
	}

	public void initScore() {
		for (int i = 0; i < Config.Parameter.MAX_HOLE; i ++) {
			scoredata[i] = new ScoreData();
		}
	}

	/// <summary>
	/// A hole finished without touching the ground sets star to 1. The star is not cleared here,
	/// only by initScore.
	/// </summary>
	public void setScore(int round, int hole, int score, bool ground_touch) {
		scoredata[hole].score = score;
		if (! ground_touch) {
			scoredata[hole].star = 1;
		}
	}

	//スコアを取得
	public int getScore(int round, int hole) {
		return scoredata[hole].score;
	}

	public int getStar(int round, int hole) {
		return scoredata[hole].star;
	}

	public int getBestScore(int round, int hole) {
		return highscoredata[hole].score;
	}

	public int getBestStar(int round, int hole) {
		return highscoredata[hole].star;
	}

	public int getBestScoreTotal() {
		return getTotalScore(highscoredata);
	}

	public float Drag_Sense {
		get { return drag_sense; }
		set { drag_sense = value; }
	}

	public void updateScore() {
		int total_score = getTotalScore(scoredata);
		int highscore = getTotalScore(highscoredata);
		int total_star = getTotalStar(scoredata);
		int beststar = getTotalStar(highscoredata);

		is_score_update = false;
		// The total is reported on every call, whether or not it beats the best.
		SocialManager.Instance.reportScore(total_score, (bool success) => {});

		// A lower total wins, and a tie goes to the run with more stars. A stored best of 0 means
		// there is none yet. Example: a best of 120 with 3 stars is replaced by a run of 120 with
		// 5 stars.
		if (highscore == 0 || total_score < highscore || total_score == highscore && total_star > beststar) {
			//ハイスコア更新
			is_score_update = true;
			for (int i = 0; i < Config.Parameter.MAX_HOLE; i++) {
				highscoredata[i].score = scoredata[i].score;
				highscoredata[i].star = scoredata[i].star;
				PlayerPrefs.SetInt("best_score_0_" + i.ToString(), highscoredata[i].score);
				PlayerPrefs.SetInt("best_star_0_" + i.ToString(), highscoredata[i].star);
			}
		}

		// eye_level rises to 1 after any scored run. It rises to 2 once the run's stars reach
		// MAX_HOLE (30), which takes a star on every hole when stars are 0 or 1. It never
		// decreases here.
		if (eye_level < 1) { eye_level = 1; }

		if (eye_level < 2) {
			if (total_star >= Config.Parameter.MAX_HOLE) {
				eye_level = 2;
			}
		}

	}

	public void save() {
		PlayerPrefs.SetInt("volume", volume);
		PlayerPrefs.SetFloat("drag_sense", drag_sense);
		// hole_complete is written only if it exceeds the value loaded at startup;
		// best_hole_complete itself is not updated.
		if (hole_complete > best_hole_complete) {
			PlayerPrefs.SetInt("hole_complete", hole_complete);
		}
		if (eye_level > 0) {
			PlayerPrefs.SetInt("eye_level", eye_level);
		}

	}

	private void load() {
		// First-launch defaults are volume 2 (full), drag sense 2.5, eye level 0, and best scores
		// and stars of 0.
		volume = PlayerPrefs.GetInt("volume", 2);
		drag_sense = PlayerPrefs.GetFloat("drag_sense", 2.5f);
		best_hole_complete = PlayerPrefs.GetInt("hole_complete", 0);
		eye_level = PlayerPrefs.GetInt("eye_level", 0);

		for (int i = 0; i < Config.Parameter.MAX_HOLE; i ++) {
			scoredata[i] = new ScoreData();
			highscoredata[i] = new ScoreData();
			highscoredata[i].score = PlayerPrefs.GetInt("best_score_0_" + i.ToString(), 0);
			highscoredata[i].star = PlayerPrefs.GetInt("best_star_0_" + i.ToString(), 0);
		}
	}

	/// <summary>
	/// Maps the three volume steps to listener levels; any other value gives full volume.
	/// </summary>
	public static float getAudioVolume(int val) {
		switch (val) {
			case 0: return 0.0f;
			case 1: return 0.33f;
			case 2:
			default:
				return 1.0f;
		}
	}

	private int getTotalScore(ScoreData[] sd) {
		int ret = 0;
		for (int i = 0; i < sd.Length; i ++) {
			ret += sd[i].score;
		}
		return ret;
	}

	private int getTotalStar(ScoreData[] sd) {
		int ret = 0;
		for (int i = 0; i < sd.Length; i ++) {
			ret += sd[i].star;
		}
		return ret;
	}

	private class ScoreData {
		public int score;
		public int star;
	}
}
