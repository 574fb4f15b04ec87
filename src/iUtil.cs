using UnityEngine;

public class iUtil {

    static long s_startTime = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();

    public static string ConvertIntToSlotString(int amount) {
        return string.Format("{0:#,##0}", amount);
    }

    /// <summary>
    /// The device clock in Unix seconds: read once at start, then advanced by the real time since.
    /// </summary>
    public static long GetClientTime() {
        return s_startTime + (long)Time.realtimeSinceStartup;
    }
}
