using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Builds a figure question: in the eight clue frames every element of the figure advances by its
/// own fixed step, modulo the size of its cycle; answers[ga] is the frame that comes next, and each
/// of the seven others moves one element off the rule. The type picks the figure: rays of a
/// SunStuff, full cells of a Square4by4, or the three turned sprites and the marker of a Triplet.
/// </summary>
public class SmartQuestionDavid : SmartQuestion
{
    public SQDavidType type;
    /// <summary>0 draws with SunStuff, 1 with Square4by4, 2 with Triplet.</summary>
    public int display;
    /// <summary>SunStuff colours the rays by value when true, by position otherwise.</summary>
    public bool coloredByValue;
    /// <summary>Triplet's three sprite indices.</summary>
    public int[] sprites = new int[3];
    /// <summary>Cycle of each element: 8 ray positions, 16 cells, or 8 eighths of a turn and 3 marker states.</summary>
    public int[] sizes;
    /// <summary>The eight clue frames, then the eight answer frames.</summary>
    public List<float>[] frames = new List<float>[16];

    public SmartQuestionDavid(SQDavidType tt, int ga)
    {
        type = tt;
        goodanswer = ga;
        if (type <= SQDavidType.y172 || (type >= SQDavidType.y811 && type <= SQDavidType.y93) || type == SQDavidType.c1 || type == SQDavidType.c2)
        {
            display = 0;
        }
        else if (type <= SQDavidType.y252 || (type >= SQDavidType.y101 && type <= SQDavidType.y18) || type == SQDavidType.c31 || type == SQDavidType.c32)
        {
            display = 1;
        }
        else
        {
            display = 2;
        }
        int count = display == 2 ? 4 : 1 + (int)type % 3;
        coloredByValue = type.ToString().EndsWith("2");
        sizes = new int[count];
        int[] steps = new int[count];
        frames[0] = new List<float>();
        for (int j = 0; j < count; j++)
        {
            sizes[j] = display == 0 ? 8 : display == 1 ? 16 : j < 3 ? 8 : 3;
            // Rays and cells move together, so they never land on one another.
            steps[j] = display == 2 || j == 0 ? UnityEngine.Random.Range(1, sizes[j]) : steps[0];
            int v = UnityEngine.Random.Range(0, sizes[j]);
            while (display < 2 && frames[0].Contains(v))
            {
                v = UnityEngine.Random.Range(0, sizes[j]);
            }
            frames[0].Add(v);
        }
        for (int i = 0; i < 3; i++)
        {
            sprites[i] = UnityEngine.Random.Range(0, 36);
        }
        // The frame after the eighth clue is the right answer.
        for (int f = 1; f < 9; f++)
        {
            frames[f < 8 ? f : 8 + ga] = frames[f - 1].Select((v, j) => (v + steps[j]) % sizes[j]).ToList();
        }
        for (int k = 0; k < 8; k++)
        {
            while (frames[8 + k] == null)
            {
                List<float> wrong = new List<float>(frames[8 + ga]);
                int j = UnityEngine.Random.Range(0, count);
                wrong[j] = (wrong[j] + UnityEngine.Random.Range(1, sizes[j])) % sizes[j];
                // Rays and cells are compared as drawn, as sets of positions.
                if ((display == 2 || wrong.Distinct().Count() == count) && !frames.Skip(8).Any(f => f != null && (display == 2 ? f.SequenceEqual(wrong) : f.OrderBy(v => v).SequenceEqual(wrong.OrderBy(v => v)))))
                {
                    frames[8 + k] = wrong;
                }
            }
        }
    }
}
