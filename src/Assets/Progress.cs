/// <summary>
/// Counts progress in one static integer, raised by one per addStatus call.
/// </summary>
public class Progress
{
    public static int status = 0;

    public static void addStatus()
    {
        status += 1;
    }
}
