/*
 * Tests the duel scene by driving the engine frame by frame and reading what it shows. Helpers
 * find the scene's text meshes by name or tag, work out the right answer from the two numbers and
 * the operator on screen, and press a right or wrong button through reflection. The tests cover
 * scoring, the five-wrong-answers warning, the three rounds and their payout to the saved Score,
 * the fighters' attacks and kunai hits, enemy spawning, player 2's place, and the UDP exchange of
 * scores.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene is the engine's one static scene, so these tests run one at a time, in one class.
public class DuelTests
{
    private static PlayerYarat Scene() => DuelScene.Build(0, 9, "localhost");

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Step();
    }

    private static TextMesh Tagged(string tag) => GameObject.FindGameObjectWithTag(tag).GetComponent<TextMesh>();

    private static int Number(string name) => int.Parse(GameObject.Find(name).GetComponent<TextMesh>().text);

    private static string[] Labels(PlayerYarat yarat) =>
        new[] { yarat.btn1, yarat.btn2, yarat.btn3, yarat.btn4 }.Select(b => b.GetComponentInChildren<Text>().text).ToArray();

    /// <summary>The right answer, worked out from what the screen shows.</summary>
    private static string RightAnswer()
    {
        int a = Number("sayi1"), b = Number("sayi2");
        string islem = Tagged("islem").text;
        // Any operator other than + or - counts as multiplication, which is how the x shown in
        // round three is handled; for 7 - 3 the result is "4".
        return (islem == "+" ? a + b : islem == "-" ? a - b : a * b).ToString();
    }

    private static void Press(PlayerYarat yarat, bool right)
    {
        // With right false this finds the first label that does not match the right answer. The
        // index is zero-based, so it is raised by one to name Button1 to Button4.
        int button = Array.FindIndex(Labels(yarat), label => (label == RightAnswer()) == right) + 1;
        typeof(PlayerYarat).GetMethod("Button" + button).Invoke(yarat, null);
    }

    private static void Answer(PlayerYarat yarat, int rightAnswers)
    {
        for (int i = 0; i < rightAnswers; i++) Press(yarat, true);
        // cg shows the score in score1 in this frame, and PlayerYarat may read it in the next.
        Frames(2);
    }

    /// <summary>One blade hit: 10 health off, the bar at 0.9 of its width, takedamage played.</summary>
    private static void AssertHitOnce(float can, Image bar, Animator animator)
    {
        Assert.Equal(90f, can);
        Assert.Equal(0.9f, bar.transform.localScale.x, 3);
        Assert.True(animator.GetBool("takedamage"));
    }

    [Fact]
    public void StartDrawsAnAdditionWithOneRightAnswerAmongFour()
    {
        // Clearing the timeout first means the final assertion can only pass if the scene set
        // NeverSleep itself.
        Screen.sleepTimeout = 0;
        PlayerYarat yarat = Scene();
        Frames(1);
        Assert.Equal("+", Tagged("islem").text);
        Assert.Equal(4, Labels(yarat).Distinct().Count());
        Assert.Single(Labels(yarat), RightAnswer());
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void RightAnswerScoresAndBothFightersAttack()
    {
        PlayerYarat yarat = Scene();
        Frames(1);
        Press(yarat, true);
        // The attack flag is checked before any frame runs, because the press sets it directly.
        Assert.True(yarat.playerscriptmen.GetComponent<Animator>().GetBool("attack1"));
        Frames(1);
        Assert.Equal("1", Tagged("score1").text);
        Assert.NotNull(GameObject.Find("Kunai(Clone)"));
        // A wrong answer leaves the score unchanged but still draws a new question, which again
        // has exactly one right label.
        Press(yarat, false);
        Frames(1);
        Assert.Equal("1", Tagged("score1").text);
        Assert.Single(Labels(yarat), RightAnswer());
    }

    [Fact]
    public void FifthWrongAnswerShowsTheWarningForFiveSecondsThenTheCountStartsOver()
    {
        PlayerYarat yarat = Scene();
        Frames(1);
        for (int round = 0; round < 2; round++)
        {
            for (int i = 0; i < 4; i++)
            {
                Press(yarat, false);
                Frames(1);
                Assert.False(yarat.panelYanlis.activeSelf);
            }
            Press(yarat, false);
            // At fifty frames a second, 241 frames is just under five seconds and 261 just over,
            // so the warning is seen on both sides of its five-second limit. The outer loop
            // repeats all of this to show the wrong-answer count starts again from zero.
            Frames(241);
            Assert.True(yarat.panelYanlis.activeSelf);
            Frames(20);
            Assert.False(yarat.panelYanlis.activeSelf);
        }
    }

    [Fact]
    public void WinningAllThreeRoundsPaysThreeHundredIntoTheSavedScore()
    {
        int saved = PlayerPrefs.GetInt("Score");
        PlayerYarat yarat = Scene();
        Frames(1);
        Answer(yarat, 10);
        Assert.True(yarat.panel.activeSelf);
        Assert.Equal("ROUND 1", yarat.textRound.text);
        Assert.Equal("KAZANDıNıZ", yarat.textWhoWin.text);
        Assert.True(yarat.Player1win1.interactable);
        Assert.False(yarat.Player2win1.interactable);
        // Health is lowered here so the test can show it is restored to 100 when the next round
        // begins.
        yarat.playerscriptgirl.can = 50f;
        // 260 frames, 5.2 seconds at fifty a second, let the round panel close before round two.
        Frames(260);
        Assert.False(yarat.panel.activeSelf);
        Assert.Equal(100f, yarat.playerscriptgirl.can);
        Assert.Equal(100f, yarat.player2Script.can);
        Assert.Equal("10", Tagged("score1").text);
        Assert.Equal("10", Tagged("score2").text);
        Assert.Equal("-", Tagged("islem").text);
        // After round one both scores stand at 10, as checked above, so ten more right answers end
        // round two.
        for (int i = 0; i < 10; i++)
        {
            // Subtraction puts the larger number first.
            Assert.True(Number("sayi1") >= Number("sayi2"));
            Answer(yarat, 1);
        }
        Assert.Equal("ROUND 2", yarat.textRound.text);
        Assert.True(yarat.Player1win2.interactable);
        Frames(260);
        Assert.Equal("x", Tagged("islem").text);
        Answer(yarat, 10);
        Assert.True(yarat.panel2.activeSelf);
        Assert.Equal("KAZANDıNıZ", yarat.sonkazanma.text);
        // Winning all three rounds pays 300, which is added to the saved Score.
        Assert.Equal("300", yarat.playermoney.text);
        Assert.True(yarat.Player1win3.interactable);
        Assert.Equal(saved + 300, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void RoundsLostMarkPlayerTwoAndOneRoundWonLosesTheDuel()
    {
        int saved = PlayerPrefs.GetInt("Score");
        PlayerYarat yarat = Scene();
        Frames(1);
        // Writing score2 directly stands in for the opponent reaching ten, which loses round one
        // on the next frame.
        Tagged("score2").text = "10";
        Frames(1);
        Assert.Equal("KAYBETTiNiZ", yarat.textWhoWin.text);
        Assert.True(yarat.Player2win1.interactable);
        Assert.False(yarat.Player1win1.interactable);
        Frames(260);
        Assert.Equal("10", Tagged("score1").text);
        Answer(yarat, 10);
        Frames(260);
        Tagged("score2").text = "30";
        Frames(1);
        Assert.Equal("KAYBETTiNiZ", yarat.sonkazanma.text);
        // With one round of three won the payout is 100, against 300 for three, so each round won
        // pays 100.
        Assert.Equal("100", yarat.playermoney.text);
        Assert.True(yarat.Player2win3.interactable);
        Assert.Equal(saved + 100, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void AnaMenuLoadsTheMenuScene()
    {
        Scene().AnaMenu();
        Assert.Equal("Menu", Host.scene);
        Assert.Empty(Host.objects);
    }

    [Fact]
    public void GirlIsHurtByKunai2AndDeadClearsWhenHealthComesBack()
    {
        PlayerYarat yarat = Scene();
        PlayerAnimation girl = yarat.playerscriptgirl;
        Frames(1);
        // The kunai is thrown from player 2, and 60 frames give it time to reach the girl; the hit
        // also destroys it.
        yarat.player2Script.throwKunai(0);
        Frames(60);
        AssertHitOnce(girl.can, girl.canbaric, girl.myAnimator);
        Assert.Null(GameObject.Find("Kunai2(Clone)"));
        girl.can = 0f;
        Frames(1);
        Assert.True(girl.myAnimator.GetBool("dead"));
        girl.can = 100f;
        Frames(1);
        Assert.False(girl.myAnimator.GetBool("dead"));
    }

    [Fact]
    public void PlayerTwoAttacksWhenScore2ChangesAndIsHurtByKunai()
    {
        PlayerYarat yarat = Scene();
        Player2Animation player2 = yarat.player2Script;
        Frames(1);
        Assert.Null(GameObject.Find("Kunai2(Clone)"));
        // A change to score2 makes player 2 attack, which appears as a Kunai2 clone on the next
        // frame.
        Tagged("score2").text = "3";
        Frames(1);
        Assert.NotNull(GameObject.Find("Kunai2(Clone)"));
        yarat.playerscriptgirl.throwKunai(0);
        Frames(60);
        AssertHitOnce(player2.can, player2.canbaric, player2.myAnimator);
        player2.can = 0f;
        Frames(1);
        Assert.True(player2.myAnimator.GetBool("dead"));
    }

    [Fact]
    public void Kunai2FliesLeftSpinningAndIsDestroyedOffScreen()
    {
        PlayerYarat yarat = Scene();
        Frames(1);
        // With the girl switched off the kunai meets no target, so its removal can only come from
        // leaving the screen.
        yarat.playerscriptgirl.gameObject.SetActive(false);
        yarat.player2Script.throwKunai(0);
        Frames(1);
        Transform kunai = GameObject.Find("Kunai2(Clone)").transform;
        Assert.Equal(4.6f, kunai.position.x, 3);
        Assert.Equal(-190f, kunai.eulerAngles.z);
        Frames(100);
        Assert.Null(GameObject.Find("Kunai2(Clone)"));
    }

    [Theory]
    [InlineData(true, 0f)]
    [InlineData(false, 5f)]
    public void CreateEnemySpawnsTheTriangleWhereTheFlagSays(bool kullanildimi, float x)
    {
        Scene();
        CreateEnemy createEnemy = GameObject.Find("CreateEnemy").GetComponent<CreateEnemy>();
        createEnemy.kullanildimi = kullanildimi;
        Frames(1);
        Transform triangle = GameObject.Find("Triangle(Clone)").transform;
        Assert.Equal(x, triangle.position.x);
        Assert.Equal(2f, triangle.position.y);
        // Whichever way the flag was set, one frame spawns the triangle and clears the flag.
        Assert.False(createEnemy.kullanildimi);
    }

    [Fact]
    public void PlayeryerleriShowsOnePlaceForScore2()
    {
        Scene();
        foreach (string score in new[] { "0", "1", "2", "3", "4", "5", "6" })
        {
            Tagged("score2").text = score;
            Frames(1);
            // Scores 0 to 5 show the place one above the score, so 3 shows oyuncu24; 6 also shows
            // oyuncu26.
            string shown = score == "6" ? "oyuncu26" : "oyuncu2" + (int.Parse(score) + 1);
            Assert.Equal(new[] { shown }, Enumerable.Range(1, 6).Select(n => "oyuncu2" + n).Where(name => GameObject.Find(name) != null));
        }
    }

    [Fact]
    public void ConnectionSendsScore1AndWritesWhatArrivesToScore2()
    {
        using UdpClient rakip = new UdpClient(0);
        rakip.Client.ReceiveTimeout = 5000;
        PlayerYarat yarat = DuelScene.Build(0, ((IPEndPoint)rakip.Client.LocalEndPoint).Port, "localhost");
        yarat.cg.score = 4f;
        Frames(2);
        IPEndPoint oyun = null;
        // Earlier datagrams can carry older scores, so they are skipped until 4 arrives. The
        // sender's endpoint is kept so the reply goes back to the same socket.
        while (Encoding.UTF8.GetString(rakip.Receive(ref oyun)) != "4") { }
        rakip.Send(Encoding.UTF8.GetBytes("7"), 1, oyun);
        // It polls for up to 100 frames, 10 ms apart, since the reply may not have arrived by the
        // next frame.
        for (int i = 0; i < 100 && Tagged("score2").text != "7"; i++)
        {
            Thread.Sleep(10);
            Frames(1);
        }
        Assert.Equal("7", Tagged("score2").text);
    }
}
