/// <summary>
/// Generates a movement question: sprites at points in a unit square, one coordinate in clues and
/// the other in complementaryclues, follow a pattern over eight steps, and slot ga gets the point
/// where the pattern lands next. Swap flags choose which array holds the moving coordinate. The
/// type picks one of three branches: a single moving sprite, three interleaved tracks, or three
/// sprites moving together. After the branch, GenerateFakeAnswers fills the other slots with points
/// far from the correct one that reuse its sprite.
/// </summary>
public class SmartQuestionTranslation : SmartQuestion
{
    public SQTranslationType type;
    public bool horizontal;
    /// <summary>
    /// Second coordinate paired with clues; sprite holds the sprite index shown for each clue and
    /// anssprite the one for each answer slot.
    /// </summary>
    public float[] complementaryclues = new float[8];
    public float[] sprite = new float[8];
    public float[] anssprite = new float[8];
    public float[] complementaryanswers = new float[8];
    /// <summary>
    /// complementaryclues2–5, sprite2/3, ans2–ans5 and anssprite2/3 carry the second and third
    /// sprites of tra51/tra52.
    /// </summary>
    public float[] complementaryclues2 = new float[8];
    public float[] complementaryclues3 = new float[8];
    public float[] complementaryclues4 = new float[8];
    public float[] complementaryclues5 = new float[8];
    public float[] sprite2 = new float[8];
    public float[] sprite3 = new float[8];
    public float[] ans2 = new float[8];
    public float[] ans3 = new float[8];
    public float[] ans4 = new float[8];
    public float[] ans5 = new float[8];
    public float[] anssprite2 = new float[8];
    public float[] anssprite3 = new float[8];
    public SmartQuestionTranslation(SQTranslationType tt, int ga)
    {
        goodanswer = ga;
        type = tt;
        // Sprite index 0–35 used across the clue sequence.
        int i = UnityEngine.Random.Range(0, 36);
        if (tt == SQTranslationType.tra12 || tt == SQTranslationType.tra22 || tt == SQTranslationType.tra32 || tt == SQTranslationType.tra42 || tt == SQTranslationType.tra44 || tt == SQTranslationType.tra52)
        {
            horizontal = true;
        }

        if (type == SQTranslationType.tra11 || type == SQTranslationType.tra12 || type == SQTranslationType.tra41 || type == SQTranslationType.tra42 || type == SQTranslationType.tra43 || type == SQTranslationType.tra44)
        {
            complementaryanswers[0] = UnityEngine.Random.Range(0, 36);
            float other = UnityEngine.Random.Range(0.3f, 0.7f);
            if (type == SQTranslationType.tra41 || type == SQTranslationType.tra42)
            {
                other = UnityEngine.Random.Range(0.2f, 0.3f);
            }
            int dir = -1 + 2 * (UnityEngine.Random.Range(0, 2));
            int otherDir = -1 + 2 * (UnityEngine.Random.Range(0, 2));
            int swapAxes = UnityEngine.Random.Range(0, 2);
            float step = UnityEngine.Random.Range(0.2f, 0.8f);
            float otherStep = UnityEngine.Random.Range(0.2f, 0.8f);
            // dir is -1 or +1. Starting at 0 when moving up and at 1 when moving down keeps the
            // linear tra11/tra12 path in range: dir=+1 gives clues 0.02, 0.14, …, 0.86 and answer
            // 0.98, and dir=-1 mirrors this from 0.98 down to 0.02. tra41–tra44 replace the start
            // with a random value.
            float pos = 0;
            if (dir < 0)
            {
                pos++;
            }
            if (type == SQTranslationType.tra41 || type == SQTranslationType.tra42)
            {
                pos = UnityEngine.Random.Range(0.2f, 0.3f);
            }
            else if (type == SQTranslationType.tra43 || type == SQTranslationType.tra44)
            {
                pos = UnityEngine.Random.Range(0.3f, 0.7f);
            }
            pos = pos + 0.02f * dir;
            clues[0] = pos;
            for (int n = 0; n < 8; n++)
            {
                sprite[n] = i;
                answers[n] = i;
                // swapAxes decides whether the moving coordinate goes into clues or
                // complementaryclues; other supplies the second coordinate.
                if (swapAxes == 0)
                {
                    clues[n] = pos;
                    complementaryclues[n] = other;
                }
                else
                {
                    clues[n] = other;
                    complementaryclues[n] = pos;
                }
                if (type == SQTranslationType.tra11 || type == SQTranslationType.tra12)
                {
                    pos = pos + 0.12f * dir;
                }

                else
                {
                    // In tra41–tra44 both coordinates move by their own step and wrap into 0–1:
                    // 0.9 moving +0.3 becomes 0.2 through %1, while 0.1 moving -0.3 becomes 0.8 by
                    // adding 1, because C# % keeps the sign of a negative operand.
                    if (pos + step * dir < 0)
                    {
                        pos = pos + step * dir + 1;
                    }
                    else
                    {
                        pos = (pos + step * dir) % 1;
                    }
                    if (other + otherStep * otherDir < 0)
                    {
                        other = other + otherStep * otherDir + 1;
                    }
                    else
                    {
                        other = (other + otherStep * otherDir) % 1;
                    }
                }
            }
            // After eight moves, pos and other already hold the ninth position, which becomes the
            // correct answer.
            anssprite[ga] = i;
            if (swapAxes == 0)
            {
                answers[ga] = pos;
                complementaryanswers[ga] = other;
            }
            else
            {
                answers[ga] = other;
                complementaryanswers[ga] = pos;
            }
        }

        else if (type == SQTranslationType.tra21 || type == SQTranslationType.tra22 || type == SQTranslationType.tra31 || type == SQTranslationType.tra32)
        {
            // Three interleaved tracks: item n belongs to track n%3 (items 0, 3, 6; 1, 4, 7; 2,
            // 5), each with its own direction, axis swap and fixed second coordinate. tra21/tra22
            // use one sprite throughout, while tra31/tra32 cycle three sprites with i in third
            // place.
            if (type == SQTranslationType.tra21 || type == SQTranslationType.tra22)
            {
                for (int n = 0; n < 8; n++)
                {
                    sprite[n] = i;
                }
            }
            else
            {
                sprite[0] = UnityEngine.Random.Range(0, 36);
                sprite[1] = UnityEngine.Random.Range(0, 36);
                sprite[2] = i;
                for (int n = 3; n < 8; n++)
                {
                    sprite[n] = sprite[n % 3];
                }
                anssprite[ga] = sprite[2];
            }
            int dir1 = -1 + 2 * (UnityEngine.Random.Range(0, 2));
            int dir2 = -1 + 2 * (UnityEngine.Random.Range(0, 2));
            int dir3 = -1 + 2 * (UnityEngine.Random.Range(0, 2));
            int swap1 = UnityEngine.Random.Range(0, 2);
            int swap2 = UnityEngine.Random.Range(0, 2);
            int swap3 = UnityEngine.Random.Range(0, 2);
            float pos1 = 0;
            float pos2 = 0;
            float pos3 = 0;
            float other1 = UnityEngine.Random.Range(0.2f, 0.8f);
            float other2 = UnityEngine.Random.Range(0.2f, 0.8f);
            float other3 = UnityEngine.Random.Range(0.2f, 0.8f);

            if (dir1 < 0)
            {
                pos1++;
            }
            if (dir2 < 0)
            {
                pos2++;
            }
            if (dir3 < 0)
            {
                pos3++;
            }
            for (int n = 0; n < 8; n++)
            {
                if (n % 3 == 0)
                {
                    if (swap1 == 0)
                    {
                        clues[n] = pos1;
                        complementaryclues[n] = other1;
                    }
                    else
                    {
                        clues[n] = other1;
                        complementaryclues[n] = pos1;
                    }
                    // Steps of 0.45 from 0 or 1 keep each track inside 0–1 over its at most three
                    // items: 0, 0.45, 0.9.
                    pos1 = pos1 + 0.45f * dir1;
                }
                else if (n % 3 == 1)
                {
                    if (swap2 == 0)
                    {
                        clues[n] = pos2;
                        complementaryclues[n] = other2;
                    }
                    else
                    {
                        clues[n] = other2;
                        complementaryclues[n] = pos2;
                    }
                    pos2 = pos2 + 0.45f * dir2;
                }
                else
                {
                    if (swap3 == 0)
                    {
                        clues[n] = pos3;
                        complementaryclues[n] = other3;
                    }
                    else
                    {
                        clues[n] = other3;
                        complementaryclues[n] = pos3;
                    }
                    pos3 = pos3 + 0.45f * dir3;
                }
            }
            // The next item would be n=8, which falls on track 3 (8%3=2), so the answer is that
            // track's third position: 0.9 when it moves up from 0 and 0.1 when it moves down from
            // 1.
            anssprite[ga] = sprite[2];
            if (swap3 == 0)
            {
                answers[ga] = pos3;
                complementaryanswers[ga] = other3;
            }
            else
            {
                answers[ga] = other3;
                complementaryanswers[ga] = pos3;
            }
        }
        else if (type == SQTranslationType.tra51 || type == SQTranslationType.tra52)
        {
            // The three sprites come from the disjoint ranges 0–11, 12–23 and 24–35, so they never
            // coincide, and each stays the same across all clues.
            sprite[0] = UnityEngine.Random.Range(0, 12);
            sprite2[0] = UnityEngine.Random.Range(12, 24);
            sprite3[0] = UnityEngine.Random.Range(24, 36);
            for (int n = 1; n < 8; n++)
            {
                sprite[n] = sprite[0];
                sprite2[n] = sprite2[0];
                sprite3[n] = sprite3[0];
            }
            // Sprite 1 moves down from 1, and because swap1 is -1 it always puts other1 in clues
            // and pos1 in complementaryclues. Sprite 3 moves down from 1 with pos3 in
            // complementaryclues4. Only sprite 2 has random axes.
            int dir1 = -1;
            int dir2 = 1;
            int dir3 = -1;
            int swap1 = -1;
            int swap2 = UnityEngine.Random.Range(0, 2);
            int swap3 = 1;
            float pos1 = 1;
            float pos2 = 0;
            float pos3 = 1;
            // other1 (0.2–0.5) and other3 (0.5–0.8) place sprites 1 and 3 in opposite halves of
            // their fixed axis.
            float other1 = UnityEngine.Random.Range(0.2f, 0.5f);
            float other2 = UnityEngine.Random.Range(0.2f, 0.8f);
            float other3 = UnityEngine.Random.Range(0.5f, 0.8f);
            for (int n = 0; n < 8; n++)
            {
                if (swap1 == 0)
                {
                    clues[n] = pos1;
                    complementaryclues[n] = other1;
                }
                else
                {
                    clues[n] = other1;
                    complementaryclues[n] = pos1;
                }
                pos1 = pos1 + 0.12f * dir1;
                if (swap2 == 0)
                {
                    complementaryclues2[n] = pos2;
                    complementaryclues3[n] = other2;
                }
                else
                {
                    complementaryclues3[n] = pos2;
                    complementaryclues2[n] = other2;
                }
                pos2 = pos2 + 0.12f * dir2;
                if (swap3 == 0)
                {
                    complementaryclues4[n] = pos3;
                    complementaryclues5[n] = other3;
                }
                else
                {
                    complementaryclues5[n] = other3;
                    complementaryclues4[n] = pos3;
                }
                pos3 = pos3 + 0.12f * dir3;
            }
            // Each coordinate of an option is shifted by 0.2–0.5 toward the middle of the square;
            // pos3 ends near 0.04, so ans4 falls in 0.24–0.54, while pos2 ends near 0.96, so ans3
            // falls in 0.46–0.76.
            for (int n = 0; n < 8; n++)
            {
                anssprite[n] = sprite[0];
                anssprite2[n] = sprite2[0];
                anssprite3[n] = sprite3[0];
                if (other1 < 0.5f)
                {
                    answers[n] = other1 + UnityEngine.Random.Range(0.2f, 0.5f);
                }
                else
                {
                    answers[n] = other1 - UnityEngine.Random.Range(0.2f, 0.5f);
                }
                if (pos2 < 0.5f)
                {
                    complementaryanswers[n] = pos1 + UnityEngine.Random.Range(0.2f, 0.5f);
                }
                else
                {
                    complementaryanswers[n] = pos1 - UnityEngine.Random.Range(0.2f, 0.5f);
                }

                if (other2 < 0.5f)
                {
                    ans2[n] = other2 + UnityEngine.Random.Range(0.2f, 0.5f);
                }
                else
                {
                    ans2[n] = other2 - UnityEngine.Random.Range(0.2f, 0.5f);
                }
                if (pos2 < 0.5f)
                {
                    ans3[n] = pos2 + UnityEngine.Random.Range(0.2f, 0.5f);
                }
                else
                {
                    ans3[n] = pos2 - UnityEngine.Random.Range(0.2f, 0.5f);
                }
                if (pos3 < 0.5f)
                {
                    ans4[n] = pos3 + UnityEngine.Random.Range(0.2f, 0.5f);
                }
                else
                {
                    ans4[n] = pos3 - UnityEngine.Random.Range(0.2f, 0.5f);
                }
                if (other3 < 0.5f)
                {
                    ans5[n] = other3 + UnityEngine.Random.Range(0.2f, 0.5f);
                }
                else
                {
                    ans5[n] = other3 - UnityEngine.Random.Range(0.2f, 0.5f);
                }
            }
            anssprite[ga] = sprite[2];
            anssprite2[ga] = sprite2[2];
            anssprite3[ga] = sprite3[2];
            answers[ga] = pos3;
            complementaryanswers[ga] = complementaryclues[2];
            // After eight steps of 0.12, pos1 and pos3 are about 0.04 and pos2 about 0.96; these
            // ninth positions, with the fixed coordinates, form the correct option at ga. Since
            // swap1 is -1, the else branch runs.
            if (swap1 == 0)
            {
                answers[ga] = pos1;
                complementaryanswers[ga] = other1;
            }
            else
            {
                answers[ga] = other1;
                complementaryanswers[ga] = pos1;
            }
            if (swap2 == 0)
            {
                ans2[ga] = pos2;
                ans3[ga] = other2;
            }
            else
            {
                ans3[ga] = pos2;
                ans2[ga] = other2;
            }
            if (swap3 == 0)
            {
                ans4[ga] = pos3;
                ans5[ga] = other3;
            }
            else
            {
                ans5[ga] = other3;
                ans4[ga] = pos3;
            }
        }

        // Runs for every type, passing the correct option's sprite and point.
        GenerateFakeAnswers(ga, anssprite[ga], answers[ga], complementaryanswers[ga]);
    }
    /// <summary>
    /// For each slot other than ga, draws a point with both coordinates in 0.1–0.9 until its
    /// Manhattan distance from the correct point (cl, clue) is at least 0.8. For example, against
    /// (0.98, 0.5) the draw a=0.1, b=0.2 gives 0.88+0.3=1.18 and is kept. Slot ga is left as set
    /// earlier.
    /// </summary>
    void GenerateFakeAnswers(int ga, float sprite, float cl, float clue)
    {
        for (int i = 0; i < 8; i++)
        {
            if (i != ga)
            {
                float a = UnityEngine.Random.Range(0.1f, 0.9f);
                float b = UnityEngine.Random.Range(0.1f, 0.9f);
                while (UnityEngine.Mathf.Abs(a % 1 - cl % 1) + UnityEngine.Mathf.Abs(b % 1 - clue % 1) < 0.8f)
                {
                    a = UnityEngine.Random.Range(0.1f, 0.9f);
                    b = UnityEngine.Random.Range(0.1f, 0.9f);
                }
                answers[i] = a;
                complementaryanswers[i] = b;
                anssprite[i] = sprite;
            }
        } 
    }

}
