/// <summary>
/// Generates a number-pattern question: each SQTextType fills the eight clues either with a
/// sequence or with two worked examples plus a pending one, writes the result into answers[ga], and
/// then GenerateFakeAnswersInt surrounds it with increasing wrong values in the other slots. Paired
/// types such as t41/t42 share their generation code and differ only in the horizontal flag set at
/// the end.
/// </summary>
public class SmartQuestionText : SmartQuestion
{
    public SQTextType type;
    /// <summary>
    /// True for the second member of each paired type.
    /// </summary>
    public bool horizontal;
    public SmartQuestionText(SQTextType tt, int ga)
    {
        type = tt;
        if (type == SQTextType.t1)
        {
            // The start is 0 or 1 because the int Range excludes its max, so the clues are eight
            // consecutive evens or odds; with a=1 they run 1, 3, …, 15 and the answer is 17.
            int a = UnityEngine.Random.Range(0, 2);
            for (int i = 0; i < 8; i++)
            {
                clues[i] = a;
                a = a + 2;
            }
            answers[ga] = a;
            GenerateFakeAnswersInt(ga, a);
        }
        if (type == SQTextType.t2)
        {
            int a = UnityEngine.Random.Range(0, 10);
            // Step b is 3–9 and the answer is a+8b; a=2, b=5 gives 2, 7, …, 37 and answer 42.
            int b = UnityEngine.Random.Range(3, 10);
            for (int i = 0; i < 8; i++)
            {
                clues[i] = a;
                a = a + b;
            }
            answers[ga] = a;
            GenerateFakeAnswersInt(ga, a);
        }
        if (type == SQTextType.t3)
        {
            // Range(1, 2) always yields 1. Adding b*i widens the gap by b each step: with b=3 the
            // clues are 1, 4, 10, 19, 31, 46, 64, 85, and adding 8b gives the answer 109.
            int a = UnityEngine.Random.Range(1, 2);
            int b = UnityEngine.Random.Range(3, 7);
            for (int i = 0; i < 8; i++)
            {
                a += b * i;
                clues[i] = a;
            }
            a += 8 * b;
            answers[ga] = a;
            GenerateFakeAnswersInt(ga, a);
        }
        if (type == SQTextType.t41 || type == SQTextType.t42)
        {
            // Clues 0–5 are two worked examples laid out as (x, y, result) and clues 6–7 are the
            // operands of the one to solve; every later two-operand type uses this layout. Here
            // the result writes the digits side by side, so 4 and 7 give 47.
            for (int i = 0; i < 2; i++)
            {
                clues[3 * i] = UnityEngine.Random.Range(1, 10);
                clues[3 * i + 1] = UnityEngine.Random.Range(1, 10);
                clues[3 * i + 2] = 10f * clues[3 * i] + clues[3 * i + 1];
            }
            clues[6] = UnityEngine.Random.Range(1, 10);
            clues[7] = UnityEngine.Random.Range(1, 10);
            answers[ga] = 10f * clues[6] + clues[7];
            // The float answer is already a whole number, so FloorToInt passes the same value to
            // the fake-answer generator.
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(10f * clues[6] + clues[7]));
        }
        if (type == SQTextType.t43 || type == SQTextType.t44)
        {
            for (int i = 0; i < 2; i++)
            {
                clues[3 * i] = UnityEngine.Random.Range(1, 10);
                clues[3 * i + 1] = UnityEngine.Random.Range(1, 10);
                // The digits are joined in the other order: 4 and 7 give 74.
                clues[3 * i + 2] = clues[3 * i] + 10f * clues[3 * i + 1];
            }
            clues[6] = UnityEngine.Random.Range(1, 10);
            clues[7] = UnityEngine.Random.Range(1, 10);
            answers[ga] = clues[6] + 10f * clues[7];
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(clues[6] + 10f * clues[7]));
        }
        if (type == SQTextType.t5)
        {
            // a is 1–3 and b is -4 to -2; each term is the sum of the two before it, the pair
            // advancing by b=a+b and then a=b-a, the old b. With a=1, b=-3 the clues are 1, -3,
            // -2, -5, -7, -12, -19, -31 and the answer is -50.
            int a = UnityEngine.Random.Range(1, 4);
            int b = UnityEngine.Random.Range(-4, -1);
            clues[0] = a;
            for (int i = 1; i < 8; i++)
            {
                clues[i] = b;
                b = a + b;
                a = b - a;
            }
            answers[ga] = b;
            GenerateFakeAnswersInt(ga, b);
        }
        if (type == SQTextType.t6)
        {
            int a = UnityEngine.Random.Range(25, 50);
            int b = UnityEngine.Random.Range(0, a);
            int c = a + b;
            clues[0] = a;
            clues[1] = b;
            clues[2] = c;
            for (int i = 3; i < 8; i++)
            {
                // This recurrence interleaves a, a+b, a+2b, … with b, 2b, 3b, …; a=30, b=5 gives
                // 30, 5, 35, 10, 40, 15, 45, 20 and the answer 50.
                clues[i] = clues[i - 1] + clues[i - 2] - clues[i - 3];
            }
            answers[ga] = clues[7] + clues[6] - clues[5];
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(clues[7] + clues[6] - clues[5]));
        }
        if (type == SQTextType.t71 || type == SQTextType.t72)
        {
            for (int i = 0; i < 2; i++)
            {
                // Operands run from -9 to 9 because the int Range excludes 10.
                clues[3 * i] = UnityEngine.Random.Range(-9, 10);
                clues[3 * i + 1] = UnityEngine.Random.Range(-9, 10);
                clues[3 * i + 2] = clues[3 * i] + clues[3 * i + 1];
            }
            clues[6] = UnityEngine.Random.Range(-9, 10);
            clues[7] = UnityEngine.Random.Range(-9, 10);
            answers[ga] = clues[6] + clues[7];
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(clues[6] + clues[7]));
        }
        if (type == SQTextType.t73 || type == SQTextType.t74)
        {
            for (int i = 0; i < 2; i++)
            {
                clues[3 * i] = UnityEngine.Random.Range(-9, 10);
                clues[3 * i + 1] = UnityEngine.Random.Range(-9, 10);
                clues[3 * i + 2] = clues[3 * i] - clues[3 * i + 1];
            }
            clues[6] = UnityEngine.Random.Range(-9, 10);
            clues[7] = UnityEngine.Random.Range(-9, 10);
            answers[ga] = clues[6] - clues[7];
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(clues[6] - clues[7]));
        }
        if (type == SQTextType.t75 || type == SQTextType.t76)
        {
            for (int i = 0; i < 2; i++)
            {
                // Operands run from -100 to 98.
                clues[3 * i] = UnityEngine.Random.Range(-100, 99);
                clues[3 * i + 1] = UnityEngine.Random.Range(-100, 99);
                clues[3 * i + 2] = clues[3 * i] + clues[3 * i + 1];
            }
            clues[6] = UnityEngine.Random.Range(-100, 99);
            clues[7] = UnityEngine.Random.Range(-100, 99);
            answers[ga] = clues[6] + clues[7];
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(clues[6] + clues[7]));
        }
        if (type == SQTextType.t77 || type == SQTextType.t78)
        {
            for (int i = 0; i < 2; i++)
            {
                clues[3 * i] = UnityEngine.Random.Range(-100, 99);
                clues[3 * i + 1] = UnityEngine.Random.Range(-100, 99);
                clues[3 * i + 2] = clues[3 * i] - clues[3 * i + 1];
            }
            clues[6] = UnityEngine.Random.Range(-100, 99);
            clues[7] = UnityEngine.Random.Range(-100, 99);
            answers[ga] = clues[6] - clues[7];
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(clues[6] - clues[7]));
        }
        if (type == SQTextType.t81 || type == SQTextType.t82)
        {
            for (int i = 0; i < 2; i++)
            {
                // Operands 0–719, so sums range from 0 to 1438.
                int a = UnityEngine.Random.Range(0, 720);
                int b = UnityEngine.Random.Range(0, 720);
                clues[3 * i] = a;
                clues[3 * i + 1] = b;
                clues[3 * i + 2] = a + b;
            }
            int c = UnityEngine.Random.Range(0, 720);
            int d = UnityEngine.Random.Range(0, 720);
            clues[6] = c;
            clues[7] = d;
            answers[ga] = c + d;
            GenerateFakeAnswersInt(ga, c + d);
        }
        if (type == SQTextType.t83 || type == SQTextType.t84)
        {
            for (int i = 0; i < 2; i++)
            {
                // First operand 720–1439 and second 0–719, so each difference is at least 1.
                int a = UnityEngine.Random.Range(720, 1440);
                int b = UnityEngine.Random.Range(0, 720);
                clues[3 * i] = a;
                clues[3 * i + 1] = b;
                clues[3 * i + 2] = a - b;
            }
            int c = UnityEngine.Random.Range(720, 1440);
            int d = UnityEngine.Random.Range(0, 720);
            clues[6] = c;
            clues[7] = d;
            answers[ga] = c - d;
            GenerateFakeAnswersInt(ga, c - d);
        }
        if (type == SQTextType.t91 || type == SQTextType.t92)
        {
            for (int i = 0; i < 2; i++)
            {
                clues[3 * i] = UnityEngine.Random.Range(2, 10);
                clues[3 * i + 1] = UnityEngine.Random.Range(2, 10);
                clues[3 * i + 2] = clues[3 * i] * clues[3 * i + 1];
            }
            clues[6] = UnityEngine.Random.Range(2, 10);
            clues[7] = UnityEngine.Random.Range(2, 10);
            answers[ga] = clues[6] * clues[7];
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(clues[6] * clues[7]));
        }
        if (type == SQTextType.t93 || type == SQTextType.t94)
        {
            for (int i = 0; i < 2; i++)
            {
                // Operands 10–39, so products range from 100 to 1521.
                clues[3 * i] = UnityEngine.Random.Range(10, 40);
                clues[3 * i + 1] = UnityEngine.Random.Range(10, 40);
                clues[3 * i + 2] = clues[3 * i] * clues[3 * i + 1];
            }
            clues[6] = UnityEngine.Random.Range(10, 40);
            clues[7] = UnityEngine.Random.Range(10, 40);
            answers[ga] = clues[6] * clues[7];
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(clues[6] * clues[7]));
        }
        if (type == SQTextType.t951 || type == SQTextType.t952)
        {
            for (int i = 0; i < 2; i++)
            {
                clues[3 * i] = UnityEngine.Random.Range(10, 99);
                // Divisors are 3–8, so the answer is a remainder from 0 to 7.
                clues[3 * i + 1] = UnityEngine.Random.Range(3, 9);
                clues[3 * i + 2] = clues[3 * i] % clues[3 * i + 1];
            }
            clues[6] = UnityEngine.Random.Range(10, 99);
            clues[7] = UnityEngine.Random.Range(3, 9);
            answers[ga] = clues[6] % clues[7];
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(clues[6] % clues[7]));
        }
        if (type == SQTextType.t961 || type == SQTextType.t962)
        {
            for (int i = 0; i < 2; i++)
            {
                clues[3 * i] = UnityEngine.Random.Range(10, 128);
                clues[3 * i + 1] = UnityEngine.Random.Range(10, 128);
                clues[3 * i + 2] = clues[3 * i] + clues[3 * i + 1];
            }
            clues[6] = UnityEngine.Random.Range(10, 128);
            clues[7] = UnityEngine.Random.Range(10, 128);
            answers[ga] = clues[6] + clues[7];
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(clues[6] + clues[7]));
        }
        if (type == SQTextType.t963 || type == SQTextType.t964)
        {
            for (int i = 0; i < 2; i++)
            {
                // First operand 128–255 and second 10–127, so differences stay between 1 and 245.
                clues[3 * i] = UnityEngine.Random.Range(128, 256);
                clues[3 * i + 1] = UnityEngine.Random.Range(10, 128);
                clues[3 * i + 2] = clues[3 * i] - clues[3 * i + 1];
            }
            clues[6] = UnityEngine.Random.Range(128, 256);
            clues[7] = UnityEngine.Random.Range(10, 128);
            answers[ga] = clues[6] - clues[7];
            GenerateFakeAnswersInt(ga, UnityEngine.Mathf.FloorToInt(clues[6] - clues[7]));
        }

        goodanswer = ga;
        if (type == SQTextType.t42 || type == SQTextType.t44 || type == SQTextType.t72 || type == SQTextType.t74 || type == SQTextType.t76 || type == SQTextType.t78 || type == SQTextType.t82 || type == SQTextType.t84 || type == SQTextType.t92 || type == SQTextType.t94 || type == SQTextType.t952 || type == SQTextType.t962 || type == SQTextType.t964)
        {
            horizontal = true;
        }

    }
    /// <summary>
    /// Fills every slot except l with a strictly increasing run around ans: slots below l step down
    /// and slots above step up by 1–4 each, so all eight values are distinct and sorted with ans at
    /// index l. For l=2 and ans=17 the slots could read 13, 14, 17, 19, …. l must be 0–7 to fit the
    /// eight-entry buffer, and answers[l] keeps the value the caller set.
    /// </summary>
    public void GenerateFakeAnswersInt(int l, int ans)
    {
        // Each entry is derived from its neighbour nearer l, so the run is built here outward from
        // l in both directions.
        int[] intans = new int[8];
        intans[l] = ans;
        for (int i = l - 1; i >= 0; i--)
        {
            intans[i] = intans[i + 1] - UnityEngine.Random.Range(1, 5);
            answers[i] = intans[i];
        }
        for (int i = l + 1; i < 8; i++)
        {
            intans[i] = intans[i - 1] + UnityEngine.Random.Range(1, 5);
            answers[i] = intans[i];
        }
    }
}
