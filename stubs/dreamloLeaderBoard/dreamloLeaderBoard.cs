// Stand-in for the dreamlo leaderboard (a game's server, not rebuilt): keeps one best score per
// name in a file in persistentDataPath; LoadScores hands the top 100, best first, to the ranking
// panel when the request completes.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class dreamloLeaderBoard : MonoBehaviour
{
    public struct Score
    {
        public string playerName;
        public int score;
        public int seconds;
    }

    static string Path => System.IO.Path.Combine(Application.persistentDataPath, "leaderboard.txt");

    static List<Score> Read() => !File.Exists(Path) ? new List<Score>() : File.ReadAllLines(Path)
        .Select(l => l.Split('\t'))
        .Select(f => new Score { playerName = f[0], score = int.Parse(f[1]), seconds = int.Parse(f[2]) }).ToList();

    public void AddScore(string playerName, int totalScore, int totalSeconds)
    {
        List<Score> scores = Read();
        if (scores.Any(s => s.playerName == playerName && s.score >= totalScore)) return;
        scores.RemoveAll(s => s.playerName == playerName);
        scores.Add(new Score { playerName = playerName, score = totalScore, seconds = totalSeconds });
        File.WriteAllLines(Path, scores.Select(s => s.playerName + "\t" + s.score + "\t" + s.seconds));
    }

    public void LoadScores() => StartCoroutine(Request());

    IEnumerator Request()
    {
        yield return null;
        RankingPanel panel = FindObjectOfType<RankingPanel>();
        if (panel != null) panel.myscores = Read().OrderByDescending(s => s.score).Take(100).ToList();
    }
}
