/// <summary>
/// Formats the level clock.
/// </summary>
public class TimeUtil {
	/// <summary>
	/// Minutes and seconds, two digits each (85 gives "01:25"); without the minutes part, the
	/// seconds alone ("85").
	/// </summary>
	public static string FormatSecondToString(int seconds, bool showMinutes){
		if(!showMinutes)
			return seconds.ToString();
		return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
	}
}
