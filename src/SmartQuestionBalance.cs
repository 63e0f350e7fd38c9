/// <summary>
/// Builds a balance question: a first balance shows clues[2] shapes clues[0] weighing as much as
/// clues[3] shapes clues[1]; a second holds clues[4] shapes clues[0], and answers[ga] is how many
/// shapes clues[1] balance it. b0 to b3 put one to four shapes on the first side.
/// </summary>
public class SmartQuestionBalance : SmartQuestion
{
    public SQBalanceType type;

    public SmartQuestionBalance(SQBalanceType tt, int ga)
    {
        type = tt;
        goodanswer = ga;
        int qt1 = (int)tt + 1;
        int qt2 = UnityEngine.Random.Range(1, 7);
        while (qt2 == qt1)
        {
            qt2 = UnityEngine.Random.Range(1, 7);
        }
        // At most six shapes fit on a side.
        int m = UnityEngine.Random.Range(1, 6 / qt1 + 1);
        clues[0] = UnityEngine.Random.Range(0, 4);
        clues[1] = (clues[0] + UnityEngine.Random.Range(1, 4)) % 4;
        clues[2] = qt1;
        clues[3] = qt2;
        clues[4] = m * qt1;
        int good = m * qt2;
        // Eight consecutive counts, the right one swapped into ga.
        int first = UnityEngine.Mathf.Max(1, good - ga);
        for (int i = 0; i < 8; i++)
        {
            answers[i] = first + i;
        }
        answers[good - first] = answers[ga];
        answers[ga] = good;
    }
}
