/// <summary>
/// Per-level settings: time in seconds, and enemies as [lions, zebras] required.
/// </summary>
public class LevelData {
    public int time = 0;
    public int[] enemies;
}
