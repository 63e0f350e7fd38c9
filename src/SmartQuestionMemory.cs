/*
 * Builds a memory question: draws values from 0–35 as clues and fills eight answer slots so that
 * slot ga holds the one correct choice, each SQMemoryType linking answers to clues by its own
 * rule. Draws taken from the pool list never repeat within one case.
 */
using System.Collections.Generic;
public class SmartQuestionMemory : SmartQuestion
{
    public SQMemoryType type;
    public bool read;
    /// <summary>
    /// Index of the clue that is the correct answer in m0, m1 and m4; m2 and m3 leave it at its
    /// default of 0.
    /// </summary>
    public int goodvalue;
    public SmartQuestionMemory(SQMemoryType tt, int ga)
    {
        goodanswer = ga;
        type = tt;
        List<int> lst = new List<int>();
        for (int i = 0; i < 36; i++)
        {
            lst.Add(i);
        }
        if (type == SQMemoryType.m0)
        {
            for (int i = 0; i < 4; i++)
            {
                int v = UnityEngine.Random.Range(0, lst.Count);
                clues[i] = lst[v];
                lst.RemoveAt(v);
            }
            goodvalue = UnityEngine.Random.Range(0, 4);
            answers[ga] = clues[goodvalue];
            for (int i = 0; i < 8; i++)
            {
                if (i != ga)
                {
                    // Wrong answers come from all 36 values, not the pool, so they may repeat each
                    // other or other clues.
                    answers[i] = UnityEngine.Random.Range(0, 36);
                    while (answers[i] == answers[ga])
                    {
                        answers[i] = UnityEngine.Random.Range(0, 36);
                    }
                }
            }
        }
        if (type == SQMemoryType.m1)
        {
            goodvalue = 0;
            for (int i = 0; i < 8; i++)
            {
                int v = UnityEngine.Random.Range(0, lst.Count);
                if (i < 5)
                {
                    clues[i] = lst[v];
                }
                // With ga=3, answers 1, 2 and 4 repeat those clues, answers 5–7 are unseen values,
                // and answer 3 becomes clues[0].
                if (i != ga && i != goodvalue)
                {
                    answers[i] = lst[v];
                }
                lst.RemoveAt(v);
            }
            int vf = UnityEngine.Random.Range(0, lst.Count);
            answers[goodvalue] = lst[vf];
            answers[ga] = clues[goodvalue];
        }
        if (type == SQMemoryType.m2)
        {
            for (int i = 0; i < 8; i++)
            {
                int v = UnityEngine.Random.Range(0, lst.Count);
                // Answers are the clues in reverse until slot ga gets a ninth, unseen value, the
                // only option not shown.
                clues[7 - i] = lst[v];
                answers[i] = lst[v];
                lst.RemoveAt(v);
            }
            int vf = UnityEngine.Random.Range(0, lst.Count);
            answers[ga] = lst[vf];
        }
        if (type == SQMemoryType.m3)
        {
            for (int i = 0; i < 8; i++)
            {
                int v = UnityEngine.Random.Range(0, lst.Count);
                clues[i] = lst[v];
                lst.RemoveAt(v);
            }
            for (int i = 0; i < 8; i++)
            {
                int v = UnityEngine.Random.Range(0, lst.Count);
                answers[i] = lst[v];
                lst.RemoveAt(v);
            }
            // All 16 draws differ, so the clue copied into ga is the only option that was shown.
            answers[ga] = clues[UnityEngine.Random.Range(0, 8)];
        }
        if (type == SQMemoryType.m4)
        {
            for (int i = 0; i < 8; i++)
            {
                int v = UnityEngine.Random.Range(0, lst.Count);
                clues[7 - i] = lst[v];
                answers[i] = lst[v];
                lst.RemoveAt(v);
            }
            goodvalue = UnityEngine.Random.Range(0, 8);
            int vf = UnityEngine.Random.Range(0, lst.Count);
            // That slot held clues[goodvalue]; replacing it first leaves that value only at ga.
            answers[7 - goodvalue] = lst[vf];
            answers[ga] = clues[goodvalue];
        }
    }
}
