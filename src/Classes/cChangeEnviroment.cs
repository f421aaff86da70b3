namespace TornMentEdition.Classes
{
    /// <summary>
    /// Adapts the app's globals to the device before the first page is built.
    /// </summary>
    public class cChangeEnviroment
    {
        /// <summary>
        /// Sets App._utctime to the device's offset from UTC in whole hours; every API request
        /// sends it as _Utc.
        /// </summary>
        public void Dochange()
        {
            App._utctime = (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours;
        }
    }
}
