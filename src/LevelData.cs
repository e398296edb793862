/// <summary>
/// Per-level settings: time in seconds, and in enemies the count required of each kind of animal.
/// </summary>
public class LevelData {
    public int time = 0;
    public int[] enemies;
}
