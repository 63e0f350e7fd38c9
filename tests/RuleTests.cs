/*
 * Checks the rules under the jobs one at a time: the score formula, grading of saved answers,
 * percentile bands, language tables and the generated puzzles. Most tests set state directly
 * rather than playing through, and the puzzle tests build SmartQuestion objects with no scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Comparing rows: 20 wrong answers in place of blanks take 126 down to 123, and 1200 s in
    /// place of 200 s take 123 down to 118; 40 right answers in 300 s reach 210.
    /// </summary>
    [Theory]
    [InlineData(20, 20, 200f, 123)]
    [InlineData(20, 0, 200f, 126)]
    [InlineData(20, 20, 1200f, 118)]
    [InlineData(40, 0, 300f, 210)]
    [InlineData(40, 0, 100f, 2)]
    public void ScoreCountsRightWrongBlankAndTimeWithItsCaps(int right, int wrong, float seconds, int expected)
    {
        using Play p = new Play();
        p.Profile();
        p.Do("tap StartTests0", "tap confirm");
        QuizzManager21 q = Play.Find<QuizzManager21>();
        // Answers are 1 right, 0 wrong, -1 blank, in that order: right 20 and wrong 20 give twenty
        // 1s, then twenty 0s.
        q.answers = Enumerable.Range(0, 40).Select(i => i < right ? 1 : i < right + wrong ? 0 : -1).ToArray();
        // Times are stored as negative seconds per question: 200 s gives -5 for each of the 40.
        q.times = Enumerable.Repeat(-seconds / 40, 40).ToList();
        q.EndQuizz();
        Assert.Equal(expected, PlayerPrefs.GetInt("qi1"));
    }

    [Fact]
    public void ReviewGradesTheSavedAnswersAndShowsTheSavedScore()
    {
        int[] saved = Enumerable.Repeat(-1, 40).ToArray();
        saved[0] = Play.Good("questions1", 0);
        saved[1] = (Play.Good("questions1", 1) + 1) % 8;
        using Play p = new Play(paid: true, before: () =>
        {
            PlayerPrefs.SetInt("qi1", 137);
            // before runs after the data path variable is set and before Main loads, so this save
            // lands where the game reads it.
            new GameObject("disk").AddComponent<GameSaveLoad>().Save(1, saved);
        });
        p.Profile();
        p.Do("tap b3", "tap buy", "wait 0.2", "tap b1", "tap rt1");
        QuizzManager21 q = Play.Find<QuizzManager21>();
        Assert.Equal(saved, q.answersmain);
        Assert.Equal(new[] { 1, 0, -1 }, q.answers.Take(3));
        // Paging past the last question reaches the result, which shows the saved 137.
        Assert.Contains("scoreText: \"Your IQ: 137\"", p.Do("tap lstqst", "tap questioninfo(Clone)", "tap rarrow"));
    }

    /// <summary>
    /// A score of 0 counts as none, shown as ? with no percent; the pairs 67/68 and 137/138 pin the
    /// edges of the bands.
    /// </summary>
    [Theory]
    [InlineData(0, "?", "")]
    [InlineData(67, "67", "99%")]
    [InlineData(68, "68", "98%")]
    [InlineData(100, "100", "50%")]
    [InlineData(129, "129", "3%")]
    [InlineData(137, "137", "1%")]
    [InlineData(138, "138", "0%")]
    public void OwnPercentileFollowsTheBands(int score, string qi, string percent)
    {
        using Play p = new Play(before: () => PlayerPrefs.SetInt("qi2", score));
        p.Profile();
        p.Do("tap b2");
        RankingPanel r = Play.Find<RankingPanel>();
        Assert.Equal((qi, percent), (r.myqi.text, r.myper.text));
    }

    [Fact]
    public void SavedProfileGoesStraightToTheMenuAfterFiveSeconds()
    {
        using Play p = new Play(before: () =>
        {
            PlayerPrefs.SetString("name", "Eve");
            PlayerPrefs.SetInt("avatar", 2);
        });
        p.Do("wait 5.1");
        Assert.Contains("nametxt: \"Eve\"", p.screen);
        Assert.DoesNotContain("myname", p.screen);
    }

    [Fact]
    public void TablesLoadFromJsonAndArabicXmlAndMissingKeysSaySo()
    {
        using Play p = new Play();
        LocalizationManager lm = LocalizationManager.instance;
        lm.LoadLocalizedText("localizedText_pt");
        Assert.Equal("Loja", lm.GetLocalizedValue("menu_store"));
        // A missing key comes back as this message with the key appended, not as null or an
        // exception.
        Assert.Equal("Localized text not found nokey", lm.GetLocalizedValue("nokey"));
        PlayerPrefs.SetString("Lang", "ar");
        lm.LoadLocalizedTextXml("localizedText_ar");
        Assert.Equal("\uFEAE\uFEA0\uFE98\uFEE4\uFEDF\uFE8D", lm.GetLocalizedValue("menu_store"));
        string[] keys = JsonUtility.FromJson<LocalizationData>(Resources.Load<TextAsset>("localizedText_en").text).items.Select(i => i.key).ToArray();
        Assert.Contains("indice_2_40", keys);
        // Every key of the English table must exist in each other language; ar is read from XML,
        // the others from JSON.
        foreach (string lang in new[] { "fr", "pt", "es", "ma", "ar" })
        {
            PlayerPrefs.SetString("Lang", lang);
            if (lang == "ar") lm.LoadLocalizedTextXml("localizedText_ar");
            else lm.LoadLocalizedText("localizedText_" + lang);
            Assert.DoesNotContain(keys, key => lm.GetLocalizedValue(key).StartsWith("Localized text not found"));
        }
    }

    /// <summary>
    /// Forward step per value from one frame to the next, modulo sizes[j] and kept in [0, size):
    /// with size 8, going from 6 to 1 gives (-5 % 8 + 8) % 8 = 3, because C#'s % keeps the sign.
    /// </summary>
    static float[] Steps(SmartQuestionDavid q, List<float> from, List<float> to) =>
        from.Select((v, j) => ((to[j] - v) % q.sizes[j] + q.sizes[j]) % q.sizes[j]).ToArray();

    [Fact]
    public void EveryFigurePuzzleHasOneAnswerThatContinuesItsClues()
    {
        foreach (SQDavidType t in Enum.GetValues<SQDavidType>())
            for (int ga = 0; ga < 8; ga++)
            {
                SmartQuestionDavid q = new SmartQuestionDavid(t, ga);
                // Frames 0 to 7 are the clues and 8 to 15 the eight choices; every clue must
                // repeat the first step, and only choice ga may continue it from frame 7.
                float[] step = Steps(q, q.frames[0], q.frames[1]);
                for (int f = 2; f < 8; f++) Assert.Equal(step, Steps(q, q.frames[f - 1], q.frames[f]));
                for (int k = 0; k < 8; k++) Assert.Equal(k == ga, Steps(q, q.frames[7], q.frames[8 + k]).SequenceEqual(step));
                Assert.Equal(8, q.frames.Skip(8).Select(f => string.Join(",", q.display == 2 ? f : f.OrderBy(v => v).ToList())).Distinct().Count());
            }
    }

    [Fact]
    public void EveryBalancePuzzleHasOneAnswerThatBalances()
    {
        foreach (SQBalanceType t in Enum.GetValues<SQBalanceType>())
            for (int ga = 0; ga < 8; ga++)
            {
                SmartQuestionBalance q = new SmartQuestionBalance(t, ga);
                // clues[2] is the type's number plus one; choice k balances when answers[k] times
                // clues[2] equals clues[4] times clues[3], which only choice ga may do.
                Assert.True(q.clues[3] <= 6 && q.clues[4] <= 6 && q.clues[0] != q.clues[1] && q.clues[2] == (int)t + 1);
                for (int k = 0; k < 8; k++) Assert.Equal(k == ga, q.answers[k] * q.clues[2] == q.clues[4] * q.clues[3]);
                Assert.Equal(8, q.answers.Distinct().Count());
            }
    }

    [Fact]
    public void NumberPuzzlesHaveEightDifferentAnswers()
    {
        foreach (SQTextType t in Enum.GetValues<SQTextType>())
            Assert.Equal(8, new SmartQuestionText(t, 3).answers.Distinct().Count());
    }
}
