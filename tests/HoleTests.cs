/*
 * Plays hole 1 as a user would and checks what the screen, sounds, scores and saved records show.
 * Each test starts afresh with Game.Start, which by default empties the persistent folder and
 * replaces the UserData instance. It then walks from the title with Game.Hole and sends commands
 * in order through Game.Do. Waits are game seconds advanced in 0.02 s frames, so a wait's length
 * decides which timed step has happened by the next assert.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A hole.</summary>
public class HoleTests
{
    [Fact]
    public void HoleOpensWithTheBallOnTheStartSpot()
    {
        // The first start empties the folder; the second keeps the prefs file, so eye_level 1 is
        // already saved when the game starts, and the eye checks below are made with it.
        Game.Start();
        PlayerPrefs.SetInt("eye_level", 1);
        Game.Start(clean: false);
        Game.Hole();
        Assert.Equal(new Vector3(5.8f, 3.5f, 0), Game.Position("Ball"));
        // The safety bar sits 0.41 below the ball's start height; the float is compared to 4
        // decimal places.
        Assert.Equal(3.5f - 0.41f, Game.Position("SaftyBar").y, 4);
        Assert.Equal("Lv 1", Game.Text("Canvas/Image_Stage/Text_Stage"));
        Assert.Equal("0", Game.Text("Canvas/Text_Score"));
        Assert.NotNull(Game.Get("Canvas/Life/Image_Stock_3"));
        Assert.NotNull(Game.Get("Ball/trail/eyeL"));
        Assert.Null(Game.Get("Ball/trail/eyeR"));
        Assert.Equal(new Vector3(0, 0, -8), Game.Position("Main Camera"));
    }

    [Fact]
    public void DragMovesTheCameraWithinItsLimitsBeforeStartOnly()
    {
        Game.Start();
        Game.Hole();
        // Camera x moves opposite to the drag: 100 to the right puts it between -3 and -2, it goes
        // on moving left by more than a unit in the next second, and a huge drag to the lower left
        // stops at the limits x = 10, y = 10.
        Game.Do("drag 100 0");
        float x = Game.Position("Main Camera").x;
        Assert.InRange(x, -3, -2);
        Game.Do("wait 1");
        Assert.True(Game.Position("Main Camera").x < x - 1);
        Game.Do("drag -100000 -100000");
        Assert.Equal(new Vector3(10, 10, -8), Game.Position("Main Camera"));

        // Once the hole is started and 3 s have passed, a drag no longer moves the camera, which
        // stays within 0.1 of x = 0.
        Game.Do("click Canvas/Button_Start", "wait 3", "drag 10000 0");
        Assert.InRange(Game.Position("Main Camera").x, -0.1f, 0.1f);
    }

    [Fact]
    public void StartReleasesTheSafetyBarsGuideGaugeAndHint()
    {
        Game.Start();
        Game.Hole(tee: true);
        Assert.Null(Game.Get("Canvas/Button_Start"));
        // Waits add up from the Start click: safty_3 is gone by 0.76 s, safty_2 by 1.51 s and
        // safty_1 by 2.31 s, each while the next one is still there.
        Game.Do("wait 0.2");
        Assert.True(Game.Get<CanvasGroup>("Canvas/PreviewGuide").alpha < 1);
        Assert.True(Game.Position("Canvas/PreviewGuide/Arrow_L").x < 0);
        Assert.True(Game.Position("Canvas/PreviewGuide/Arrow_T").y > 0);
        Assert.InRange(Game.Get<RectTransform>("Canvas/AngleInstrument").anchoredPosition.y, -64, -50);
        Game.Do("wait 0.56");
        Assert.Null(Game.Get("SaftyBar/safty_3"));
        Assert.NotNull(Game.Get("SaftyBar/safty_2"));
        Game.Do("wait 0.75");
        Assert.Null(Game.Get("SaftyBar/safty_2"));
        Assert.NotNull(Game.Get("SaftyBar/safty_1"));
        Game.Do("wait 0.8");
        Assert.Null(Game.Get("SaftyBar/safty_1"));
        Assert.Equal("launch", Game.Played(0));

        Game.Do("move Ball 0 3.5", "wait 1");
        Assert.InRange(Game.Position("Main Camera").x, -2.85f, -2.7f);

        Assert.NotNull(Game.Get("Canvas/Image_Yubi"));
        Game.Do("click Canvas/Image_Yubi");
        Assert.Null(Game.Get("Canvas/Image_Yubi"));
    }

    [Fact]
    public void SwipeTurnsTheClubAndTheGaugeUnlessTheAngleIsPreset()
    {
        Game.Start();
        Game.Hole(tee: true);
        // A swipe of -50 turns the club to 20° and the gauge twice as far, to 40°.
        Game.Do("swipe -50");
        Assert.Equal(20f, Game.Get("Bar").transform.eulerAngles.z, 3);
        Assert.Equal(40f, Game.Get("Canvas/AngleInstrument/Image_Gauge").transform.eulerAngles.z, 3);
        // The second hole starts with its club preset at 30°, and a swipe there leaves it
        // unchanged.
        Game.Do("collide Ball Bar", "enter Ball Hole", "click Canvas/Button_NextStage", "wait 0.3", "click Canvas/Button_Start");
        Assert.Equal(30f, Game.Get("Bar").transform.eulerAngles.z, 3);
        Game.Do("swipe -50");
        Assert.Equal(30f, Game.Get("Bar").transform.eulerAngles.z, 3);
    }

    [Fact]
    public void ShotPushesTheBallAlongTheClubAndCountsAStroke()
    {
        Game.Start();
        Game.Hole(tee: true);
        Game.Do("swipe 50", "collide Ball Bar");
        Vector2 v = Game.Ball.velocity;
        // Swipe 50 turns the club to -20°, stored as 340°; the hit is a force of 500 along the
        // club's up, (-sin z, cos z), applied as one 0.02 s step, so the velocity is about (3.42,
        // 9.40).
        Assert.Equal(-Mathf.Sin(-20 * Mathf.Deg2Rad) * 500 * 0.02f, v.x, 3);
        Assert.Equal(Mathf.Cos(-20 * Mathf.Deg2Rad) * 500 * 0.02f, v.y, 3);
        Assert.Equal("1", Game.Text("Canvas/Text_Score"));
        Assert.Equal("shoot", Game.Played(1));
    }

    [Fact]
    public void FairwayPlaysTheHitCountsATouchAndStopsSlowSpin()
    {
        Game.Start();
        Game.Hole(tee: true);
        // A spin of 249 counts as slow, so the fairway contact stops it.
        Game.Ball.angularVelocity = 249;
        Game.Do("collide Ball Fairway 2");
        Assert.Equal("hit_Fairway", Game.Played(0));
        Assert.True(GameController.instance.Ground_touch);
        Assert.Equal(0f, Game.Ball.angularVelocity);
    }

    [Fact]
    public void DeathwormPoisonsTheBallUntilALifeIsLost()
    {
        Game.Start();
        Game.Hole(tee: true);
        // One contact at 1.5 s leaves Health at 6 and the ball's green at 0.6; a contact 1.4 s
        // later takes nothing, while contacts 1.6 s apart bring POISON ! and, 1.2 s on, a lost
        // life, Health back at 10 and a stroke.
        Game.Do("wait 1.5", "collide Ball Deathworm");
        Assert.Equal(6, BallController.Health);
        Assert.Equal(0.6f, Game.Get<SpriteRenderer>("Ball").color.g, 3);
        Game.Do("wait 1.4", "collide Ball Deathworm");
        Assert.Equal(6, BallController.Health);
        Game.Do("wait 0.2", "collide Ball Deathworm", "wait 1.6", "collide Ball Deathworm");
        Assert.Equal("POISON !", Game.Text("Canvas/Text_Message"));
        Game.Do("wait 1.2");
        Assert.Null(Game.Get("Canvas/Life/Image_Stock_3"));
        Assert.Equal(10, BallController.Health);
        Assert.Equal("1", Game.Text("Canvas/Text_Score"));
    }

    [Fact]
    public void OutOfBoundsCostsALifeAndAStrokeThenTheGameIsOver()
    {
        Game.Start();
        Game.Hole(tee: true);
        // Going below y = -8 removes the ball at once; after 1.2 s it is back on the start spot
        // with one stroke added and one life fewer.
        Game.Do("move Ball 0 -8");
        Assert.Equal("OB !", Game.Text("Canvas/Text_Message"));
        Assert.Equal("fx_ob", Game.Played(0));
        Assert.Null(Game.Get("Ball"));
        Game.Do("wait 1.2");
        Assert.Equal("1", Game.Text("Canvas/Text_Score"));
        Assert.Null(Game.Get("Canvas/Life/Image_Stock_3"));
        Assert.NotNull(Game.Get("Canvas/Life/Image_Stock_2"));
        Assert.Equal(new Vector3(5.8f, 3.5f, 0), Game.Position("Ball"));
        GameOver();
        Assert.Equal("GAME OVER", Game.Text("Canvas/Text_Message"));
        Assert.NotNull(Game.Get("Canvas/Button_Title"));
        Assert.Null(Game.Get("Canvas/Life/Image_Stock_1"));
    }

    /// <summary>Out of bounds until no life is left, from a hole with lives to lose.</summary>
    static void GameOver()
    {
        while (Game.Get("Canvas/Button_Title") == null) Game.Do("move Ball 0 -8", "wait 1.2");
    }

    [Fact]
    public void BallStuckOnGroundIsDroppedAgainWithAStroke()
    {
        Game.Start();
        Game.Hole(tee: true);
        // At x = -14, y = 1 the ball counts as stuck; the stroke is added 1.05 s later.
        Game.Do("move Ball -14 1");
        Assert.Equal("RETRY", Game.Text("Canvas/Text_Message"));
        Assert.Equal("fx_stuck", Game.Played(0));
        Game.Do("wait 1.05");
        Assert.Equal("1", Game.Text("Canvas/Text_Score"));
    }

    [Fact]
    public void CupInAfterAGroundTouchClearsTheHole()
    {
        Game.Start();
        Game.Hole(tee: true);
        // Two club hits and a touch on the green before the cup: 2 strokes are saved under
        // getScore(0, 0) with no star, and the hit count is reset.
        Game.Do("collide Ball Bar", "collide Ball Bar", "collide Ball Green", "enter Ball Hole");
        Assert.Equal("HOLE CLEAR !", Game.Text("Canvas/Text_Message"));
        Assert.True(Game.Get<ParticleSystem>("Hole/SmallFlower").isPlaying);
        Assert.False(Game.Get<ParticleSystem>("Hole/FireFlower").isPlaying);
        Assert.Equal("in_normal", Game.Played(2));
        Assert.Equal(2, UserData.Instance.getScore(0, 0));
        Assert.Equal(0, UserData.Instance.getStar(0, 0));
        Assert.Equal(0, GameController.instance.getHit());
        Assert.NotNull(Game.Get("Canvas/Button_NextStage"));
    }

    [Fact]
    public void ScoreBoardStopsTimeAndShowsTheRunUntilResumed()
    {
        Game.Start();
        Game.Hole(tee: true);
        Game.Do("click Canvas/Button_ScoreBoard");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Game.Get("Canvas/ScoreBoardCovered"));
        Assert.Equal("open", Game.Get<Animator>("Canvas/Option").trigger);
        Assert.Equal("-", Game.Text("Canvas/Option/ScoreBoard/Score/Text_Total"));
        Game.Do("click Canvas/Option/Button_Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Game.Get("Canvas/ScoreBoardCovered"));
        Assert.Equal("close", Game.Get<Animator>("Canvas/Option").trigger);

        // After hole 1 is cleared in 2 strokes, Escape opens the board showing them, and Escape
        // again closes it.
        Game.Do("collide Ball Bar", "collide Ball Bar", "enter Ball Hole", "key Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("2", Game.Text("Canvas/Option/ScoreBoard/Score/Hole_1/Text"));
        Assert.NotNull(Game.Get("Canvas/Option/ScoreBoard/Score/Hole_1/Star"));
        Assert.Equal("2", Game.Text("Canvas/Option/ScoreBoard/Score/Text_Total"));
        Game.Do("key Escape");
        Assert.Equal(1f, Time.timeScale);
        Game.Do("pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("pause_open", Game.Get<Animator>("Canvas/Option").trigger);
    }

    [Fact]
    public void ReplayDropsTheBallAgainWithAStroke()
    {
        Game.Start();
        Game.Hole(tee: true);
        // move takes x, y and then a velocity, so the ball is moving at (1, 1) before Replay; one
        // 0.02 s frame later it is back on the start spot with a stroke added.
        Game.Do("move Ball 0 3.5 1 1", "click Canvas/Button_Replay", "wait 0.02");
        Assert.Equal("1", Game.Text("Canvas/Text_Score"));
        Assert.Equal(new Vector3(5.8f, 3.5f, 0), Game.Position("Ball"));
        Assert.NotNull(Game.Get("Canvas/Button_Start"));
    }

    [Fact]
    public void ExitGoesToTheTitleWithAnInterstitialOnlyAfterGameOver()
    {
        Game.Start();
        Game.Hole(tee: true);
        // The interstitial appears only on the way out after game over, not on an exit from a
        // running hole.
        Assert.DoesNotContain("interstitial", Game.Output("click Canvas/Option/Button_Exit", "wait 0.3"));
        Assert.Equal("title", Game.Scene);
        Game.Hole();
        GameOver();
        Assert.Contains("interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID shown", Game.Output("click Canvas/Button_Title", "wait 0.3"));
        Assert.Equal("title", Game.Scene);
    }

    [Fact]
    public void ShareWritesATrimmedScreenshotAndSharesIt()
    {
        Game.Start();
        Game.Hole();
        string path = Application.persistentDataPath + "/ss1.png";
        Assert.Equal("share: #staticgolf  http://www.golfapps.example/staticgolf/ " + path,
            Game.Output("click Canvas/Button_Share").Trim());
        byte[] png = File.ReadAllBytes(path);
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
        // Bytes 16 to 23 are the IHDR width and height, big-endian, after the 8-byte signature and
        // the chunk's length and type; the 1280 by 720 screen comes out trimmed to 820 wide.
        Assert.Equal(new byte[] { 0, 0, 820 >> 8, 820 & 255, 0, 0, 720 >> 8, 720 & 255 }, png[16..24]);
        Assert.Equal(1, PlayerPrefs.GetInt("Screenshot_num", 0));
    }

    [Fact]
    public void DebugTextShowsTheStateEachFrame()
    {
        Game.Start();
        Game.Hole(tee: true);
        Game.Do("swipe -50", "move Ball 1 2 3 4");
        // swipe -50 gives angle 20, and the last two move numbers set the velocity, written with
        // one decimal as (3.0, 4.0); the lines are joined by \r\n.
        Assert.Equal("startpos: 5.8 x 3.5\r\nhit: 0\r\nvelocity (3.0, 4.0) : 0\r\nangle 20", Game.Text("Canvas/Text_Debug"));
    }
}
