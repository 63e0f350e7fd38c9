/// <summary>
/// Abstract base holding goodanswer and two eight-element float arrays, clues and answers.
/// </summary>
public abstract class SmartQuestion
{
    public int goodanswer;
    public float[] clues = new float[8];
    public float[] answers = new float[8];
}
