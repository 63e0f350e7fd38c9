/*
 * Runs the game the way a player would: each test opens a fresh Play, sends it commands such as
 * tap, type, pick and wait, and checks the text dump of the screen that each command returns.
 * Tests also read PlayerPrefs, components found with Play.Find, files in the Play's data folder,
 * and the console lines tagged [ad], [open], [share] or [analytics] that Play captures.
 * Constructor arguments set the device culture, whether store payments succeed, and an action run
 * before Main loads to seed saved data. Disposing each Play fails the test on any exception the
 * game logged and removes its data folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, driven through the host's scene with a player's commands.</summary>
public class JobTests
{
    /// <summary>
    /// Each row is one device culture: on first start the game must derive the Lang key from it
    /// (fr-FR gives fr) and show the splash and start label in that language. The menu reached by
    /// Profile must then hold no "not found" text, which is what GetLocalizedValue returns for a
    /// missing key.
    /// </summary>
    [Theory]
    [InlineData("fr-FR", "fr", "QI", "Touchez pour commencer")]
    [InlineData("en-US", "en", "IQ", "Tap to start")]
    [InlineData("ar-SA", "ar", "IQ", "\uFE80\uFEAA\uFE92\uFEE0\uFEDF \uFEB2\uFEE4\uFEDF\uFE8D")]
    public void StartUpDetectsSavesAndShowsTheDeviceLanguage(string culture, string lang, string splash, string label)
    {
        using Play p = new Play(culture);
        Assert.Equal(lang, PlayerPrefs.GetString("Lang"));
        Assert.Contains("text: \"" + splash + "\"", p.screen);
        Assert.Contains("label: \"" + label + "\"", p.screen);
        Assert.DoesNotContain("not found", p.Profile());
    }

    /// <summary>
    /// The ranking tab b2 is opened before the flag is tapped, so the check on its label shows that
    /// a panel already on screen is relabelled too, not only panels opened later.
    /// </summary>
    [Fact]
    public void FlagSwitchesTheLanguageOfEveryLabelAndTheRanking()
    {
        using Play p = new Play();
        p.Profile();
        p.Do("tap b2", "tap buts3", "wait 0.2");
        Assert.Equal("es", PlayerPrefs.GetString("Lang"));
        Assert.Contains("label: \"Tienda\"", p.screen);
        Assert.Contains("buts3: (0,0,0,0.2)", p.screen);
        Assert.Contains("buts0: (1,1,1,0.2)", p.screen);
        Assert.Equal("flag_es", Play.Find<LaguageManager>().main.transform.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Equal("Famosos", Play.Find<RankingPanel>().label.text);
    }

    [Fact]
    public void ProfileFormOpensAndSavesWhatTheHeadersShow()
    {
        using Play p = new Play();
        // With no saved name the form is not shown at once; it appears only after the five-second
        // splash, reached here by waiting 5.1 s.
        Assert.DoesNotContain("myname", p.screen);
        Assert.Contains("myname: []", p.Do("wait 5.1"));
        Assert.Matches("\n *validate:\n", p.screen);
        p.Do("type myname Zoé", "tap Avatar2", "pick dd1 4", "pick dd2 6", "pick dd3 30", "tap validate");
        // The picks are stored as given: picking 30 in dd3 saves year 30, not a calendar year, and
        // Avatar2 saves avatar 2.
        Assert.Equal(("Zoé", 2, 4, 6, 30), (PlayerPrefs.GetString("name"), PlayerPrefs.GetInt("avatar"), PlayerPrefs.GetInt("day"), PlayerPrefs.GetInt("month"), PlayerPrefs.GetInt("year")));
        Assert.Equal("Zoé", Play.Find<TopInfo>().nametxt.text);
        // b3 opens the store, whose mini header must show the same name and the avatar2 sprite;
        // backinfo then reopens the form with the saved name filled in.
        p.Do("tap b3");
        Assert.Equal(("Zoé", "avatar2"), (Play.Find<MiniTopinfo>().nametxt.text, Play.Find<MiniTopinfo>().nameImage.sprite.name));
        Assert.Contains("myname: [Zoé]", p.Do("tap backinfo"));
    }

    /// <summary>
    /// paid: true only lets a payment succeed and buys nothing by itself, so StartTests1 stays grey
    /// (0.8) until buy is tapped and then turns orange.
    /// </summary>
    [Fact]
    public void MenuTabsSwitchPanelsAndButtonsFollowThePremiumState()
    {
        using Play p = new Play(paid: true);
        p.Profile();
        MainMenu m = Play.Find<MainMenu>();
        p.Do("tap b2");
        Assert.True(m.rp.activeSelf);
        Assert.Equal(("main2", "rank", "shop2"), (m.b1.image.sprite.name, m.b2.image.sprite.name, m.b3.image.sprite.name));
        p.Do("tap b3");
        Assert.True(m.sp.activeSelf && !m.rp.activeSelf);
        Assert.Contains("StartTests1: (0.8,0.8,0.8,1)", p.screen);
        p.Do("tap buy", "wait 0.2", "tap b1");
        Assert.False(m.sp.activeSelf || m.rp.activeSelf);
        Assert.Equal("main", m.b1.image.sprite.name);
        Assert.Contains("StartTests1: (0.97,0.44,0.24,1)", p.screen);
        Assert.Contains("rt1: (0.8,0.8,0.8,1)", p.screen);
    }

    [Fact]
    public void TimedTestAsksShowsTheAdAndRunsTheQuestionsAgainstTheClock()
    {
        using Play p = new Play();
        p.Profile();
        Assert.Contains("40 questions, 60 seconds each", p.Do("tap StartTests0"));
        p.Do("tap confirm");
        Assert.Contains("[ad]", p.output.ToString());
        Assert.Contains("qsttxt2: \"1/40\"", p.screen);
        Assert.Contains("timetxt: \"59:", p.screen);
        Assert.Contains("1/40", p.Do("tap suivant"));
        Assert.Contains("2/40", p.Do("tap suivant"));
        QuizzManager21 q = Play.Find<QuizzManager21>();
        // Tapping the same answer twice clears it: answersmain[1] goes from 2 back to -1, the
        // value of a blank answer.
        p.Do("tap buttons2");
        Assert.Equal(2, q.answersmain[1]);
        p.Do("tap buttons2");
        Assert.Equal(-1, q.answersmain[1]);
        // The button one past the right one, wrapping over the eight buttons, is always wrong: if
        // the right answer is 7, button 0 is tapped.
        int wrong = (Play.Good("questions1", 1) + 1) % 8;
        Assert.Contains("3/40", p.Do("tap buttons" + wrong, "tap suivant"));
        Assert.Equal(wrong, q.answersmain[1]);
        // With no tap, running out question 3's 60 s moves the test on to question 4 by itself.
        Assert.Contains("4/40", p.Do("wait 60.2"));
        Assert.Contains("Do you really want to quit?", p.Do("tap quit"));
        Assert.Contains("scoreText: \"Your IQ: 50\"", p.Do("tap confirm"));
    }

    [Fact]
    public void ResultShowsTheCurveAndVerdictAndSavesAndPostsTheFirstScore()
    {
        using Play p = new Play();
        p.Profile();
        p.Do("tap StartTests0", "tap confirm");
        // The first 24 questions get their right answer and the last 16 a wrong one, 5 s each,
        // which must put the score between 90 and 140.
        for (int n = 0; n < 40; n++) p.Do("tap buttons" + (n < 24 ? Play.Good("questions1", n) : (Play.Good("questions1", n) + 1) % 8), "wait 5", "tap suivant");
        int score = PlayerPrefs.GetInt("qi1");
        Assert.InRange(score, 90, 140);
        Assert.Contains("scoreText: \"Your IQ: " + score + "\"", p.screen);
        Assert.Contains("endText: \"Your score is", p.screen);
        Assert.Equal(3, Play.Find<EndPanel>().GaussianParent.GetComponentsInChildren<Image>().Count(i => i.color == Color.red));
        Assert.Equal(Play.Find<QuizzManager21>().answersmain, Play.Find<GameSaveLoad>().Load(1));
        // The leaderboard file holds one tab-separated line: the name with five digits appended,
        // the score, and 1 in the seconds field.
        Assert.Matches("^Alice[0-9]{5}\t" + score + "\t1$", File.ReadAllText(Path.Combine(p.data, "leaderboard.txt")).Trim());
        Assert.Equal(4, p.output.ToString().Split('\n').Count(l => l.StartsWith("[analytics] resultat")));
        p.Do("tap end");
        Assert.Null(Play.Find<QuizzManager21>());
        Assert.Equal(score.ToString(), Play.Find<TopInfo>().qi.text);
    }

    [Fact]
    public void SecondTestIsForPremiumPlayersOnly()
    {
        using Play p = new Play(paid: true);
        p.Profile();
        // paid: true alone does not unlock test 2: confirming the premium prompt sends the player
        // to the store panel sp instead.
        Assert.Contains("This needs the premium version", p.Do("tap StartTests1"));
        p.Do("tap confirm");
        Assert.True(Play.Find<MainMenu>().sp.activeSelf);
        p.Do("tap buy", "wait 0.2", "tap b1", "tap StartTests1", "tap confirm");
        Assert.Contains("1/40", p.screen);
        Assert.Equal(QuizAppContainer.Load("questions2").Quizes[0].Questions[0].Substring(8), Play.Find<QuizzManager21>().questionsText[0].text);
    }

    [Fact]
    public void ReviewReplaysTheSavedTestWithAnswersArrowsListAndHints()
    {
        using Play p = new Play(paid: true);
        p.Profile();
        Assert.Contains("The answers of test 1 need premium", p.Do("tap rt1"));
        // Only question 1 is answered, with button 1, before quitting, so the review has one
        // answered question and 39 blanks.
        p.Do("tap confirm", "tap buy", "wait 0.2", "tap b1", "tap StartTests0", "tap confirm", "tap buttons1", "tap suivant", "tap quit", "tap confirm", "tap end");
        Assert.Contains("rt1: (0.97,0.44,0.24,1)", p.Do("tap rt1"));
        Assert.True(Play.Find<QuizzManager21>().correction);
        // In correction mode the right answer's frame is green and a chosen wrong one red; for
        // question 1 of this set they are frames 4 and 1.
        Assert.Contains("frame4: <cadrejuste> (0.65,0.84,0.47,1)", p.screen);
        Assert.Contains("frame1: <cadrejuste> (0.84,0.26,0.26,1)", p.screen);
        Assert.Contains("qsttxt: \"Question 2\"", p.Do("tap rarrow"));
        Assert.Contains(LocalizationManager.instance.GetLocalizedValue("indice_1_2"), p.Do("tap Reponse"));
        p.Do("tap close", "tap lstqst");
        Assert.Equal(40, p.screen.Split('\n').Count(l => l.Contains("state: <qpSprite")));
        // List rows are instantiated copies named questioninfo(Clone); the unnumbered tap lands on
        // question 40, " 31" picks the row of question 31, and choosing a row closes the list.
        Assert.Contains("qsttxt: \"Question 40\"", p.Do("tap questioninfo(Clone)"));
        Assert.Contains("qsttxt: \"Question 31\"", p.Do("tap lstqst", "tap questioninfo(Clone) 31"));
        Assert.DoesNotContain("state: <qpSprite", p.screen);
    }

    [Fact]
    public void TrainingShowsEachKindOfPuzzleMarksTheRightAnswerAndMovesOn()
    {
        using Play p = new Play();
        p.Profile();
        p.Do("tap StartTests2", "tap confirm");
        // The current puzzle is a private field, so it is read by reflection after every step to
        // learn its right answer and its kind.
        FieldInfo current = typeof(QuizzManager).GetField("currentsmartQuestion", BindingFlags.Instance | BindingFlags.NonPublic);
        QuizzManager qm = Play.Find<QuizzManager>();
        SmartQuestion q = (SmartQuestion)current.GetValue(qm);
        Assert.Contains("frame" + q.goodanswer + ": <cadrejuste> (0.65,0.84,0.47,1)", p.Do("tap buttons" + (q.goodanswer + 1) % 8, "tap suivant"));
        HashSet<string> seen = new HashSet<string>();
        for (int n = 0; n < 250; n++)
        {
            Assert.DoesNotContain("cadrejuste", p.Do("tap suivant", "tap next"));
            q = (SmartQuestion)current.GetValue(qm);
            // Each kind draws its own element; for SmartQuestionDavid, display 0, 1 or 2 chooses
            // between rays, cells and tops.
            string drawn = q switch
            {
                SmartQuestionText _ => "number: \"" + q.answers[q.goodanswer] + "\"",
                SmartQuestionTranslation _ => "shape: <shape",
                SmartQuestionBalance _ => "coteA0: <weight",
                SmartQuestionDavid d => new[] { "rayon: <ray>", "cell0: <", "Top: <top>" }[d.display],
                _ => "?",
            };
            Assert.Contains(drawn, p.screen);
            seen.Add(q.GetType().Name);
        }
        Assert.Equal(4, seen.Count);
        p.Do("tap quit", "tap confirm");
        Assert.False(qm.gameObject.activeSelf);
    }

    [Fact]
    public void RankingShowsOwnScoreCelebritiesByCategoryAndTheTop100()
    {
        using Play p = new Play(before: () =>
        {
            PlayerPrefs.SetInt("qi1", 115);
            new GameObject("server").AddComponent<dreamloLeaderBoard>().AddScore("Bob12345", 130, 2);
        });
        p.Profile();
        p.Do("tap b2", "wait 0.1");
        RankingPanel r = Play.Find<RankingPanel>();
        Assert.Equal(("115", "16%"), (r.myqi.text, r.myper.text));
        Ranking[] rows = r.parent.GetComponentsInChildren<Ranking>();
        Assert.Equal(18, rows.Length);
        Assert.Equal(("Johann Wolfgang von Goethe", "210", "0%"), (rows[0].nom.text, rows[0].qi.text, rows[0].per.text));
        Assert.Equal(rows.Select(x => int.Parse(x.qi.text)).OrderByDescending(x => x), rows.Select(x => int.Parse(x.qi.text)));
        p.Do("pick dd 1", "wait 0.1");
        Assert.Equal(new[] { "Isaac Newton", "Marie Curie", "Albert Einstein", "Stephen Hawking" }, r.parent.GetComponentsInChildren<Ranking>().Select(x => x.nom.text));
        p.Do("tap globalbtn", "wait 0.1");
        // The global view lists only the seeded entry, shown without Bob12345's five digits, with
        // rank 1, score 130 and the avatar2 sprite.
        Ranking top = r.parent.GetComponentsInChildren<Ranking>().Single();
        Assert.Equal(("1", "Bob", "130", "avatar2"), (top.classement.text, top.nom.text, top.qi.text, top.img.sprite.name));
        Assert.Equal("Top 100 worldwide", r.label.text);
    }

    [Fact]
    public void StoreShowsThePriceAndUnlocksPremiumOnlyWhenPaid()
    {
        // The free Play is disposed before the paid one is made, because both set process-wide
        // state and its Dispose must restore the console and purchase flag and check its own
        // errors first.
        using (Play free = new Play())
        {
            free.Profile();
            Assert.Contains("tmprice: \"USD 2.99\"", free.Do("tap b3"));
            free.Do("tap buy", "tap restore", "wait 0.2");
            Assert.Equal(0, PlayerPrefs.GetInt("premium"));
            Assert.Contains("pasbought: \"Unlock test 2", free.screen);
        }
        using Play p = new Play(paid: true);
        p.Profile();
        p.Do("tap StartTests0", "tap confirm", "tap quit", "tap confirm", "tap b3", "tap restore", "wait 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt("premium"));
        Assert.Contains("StartTests1: (0.97,0.44,0.24,1)", p.screen);
        Assert.Contains("qsttxt: \"Question 1\"", p.Do("tap goodanswers"));
        p.Do("tap Enigmabutton", "tap Jaltedorbutton", "tap Dppbutton");
        Assert.Contains("[open] https://play.example/store/apps/details?id=com.example.app", p.output.ToString());
        Assert.Contains("[open] https://social.example/studio/", p.output.ToString());
        Assert.Equal(("", 0), (PlayerPrefs.GetString("name"), PlayerPrefs.GetInt("premium")));
    }

    [Fact]
    public void ShareLinksCarryTheScoreAndThePhotoIsSavedAndShared()
    {
        using Play p = new Play();
        p.Profile();
        // Quitting test 0 at once gives IQ 50, the score every share text must carry.
        p.Do("tap StartTests0", "tap confirm", "tap quit", "tap confirm", "tap Sharetwitter", "tap Sharefb", "tap Shareinsta", "wait 0.1");
        string shot = Path.Combine(p.data, "ScreenShot.png");
        // The tweet text and its link are URL-encoded, spaces as %20 and the link's slashes as
        // %2F.
        Assert.Contains("[open] http://twitter.com/intent/tweet?text=I%20scored%20an%20IQ%20of%2050%20on%20the%20IQ%20test%21%20http%3A%2F%2Fiqapp.example%2Fqi.php%3Fqi%3D50", p.output.ToString());
        Assert.Contains("[open] https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=www.iqapp.example/qi.php?qi=50", p.output.ToString());
        Assert.Contains("[share] QI Pro: I scored an IQ of 50 on the IQ test! (image/png " + shot + ")", p.output.ToString());
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(shot).Take(4));
    }

    [Fact]
    public void PhotoToolSavesTheCurveOfEveryScore()
    {
        using Play p = new Play();
        // PhotoTool writes its images relative to the working directory, which is pointed at the
        // data folder so Dispose deletes them, and restored in finally even if an assertion fails.
        string back = Directory.GetCurrentDirectory();
        Directory.CreateDirectory(p.data);
        Directory.SetCurrentDirectory(p.data);
        try
        {
            Player.Load("PhotoTool");
            Player.Command("wait 10");
            // One image per score from 40 to 209, since Range(40, 170) ends at 209, sorted by the
            // number between QI and .png, so QI105.png sorts by 105, after QI99.png.
            Assert.Equal(Enumerable.Range(40, 170).Select(s => "QI" + s + ".png"), Directory.GetFiles(p.data, "QI*.png").Select(f => Path.GetFileName(f)).OrderBy(f => int.Parse(f[2..^4])));
            Assert.Equal("209", Play.Find<PhotoTool>().scoreText.text);
        }
        finally
        {
            Directory.SetCurrentDirectory(back);
        }
    }
}
