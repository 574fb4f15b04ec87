public class iUtil {

    public static string ConvertIntToSlotString(int amount) {
        return string.Format("{0:#,##0}", amount);
    }

    /// <summary>
    /// The device clock in Unix seconds.
    /// </summary>
    public static long GetClientTime() {
        return System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
