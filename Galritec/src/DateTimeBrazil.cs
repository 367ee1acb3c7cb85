using System;

namespace Galritec
{
    /// <summary>
    /// Current date and time in Brasília, whatever the machine's own time zone is.
    /// </summary>
    public static class DateTimeBrazil
    {
        private static readonly TimeZoneInfo brazilZone = FindZone();

        public static DateTime Now => TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, brazilZone);

        public static DateTime Today => Now.Date;

        private static TimeZoneInfo FindZone()
        {
            // Windows and the IANA database name the zone differently.
            foreach (string id in new[] { "E. South America Standard Time", "America/Sao_Paulo" })
            {
                try
                {
                    return TimeZoneInfo.FindSystemTimeZoneById(id);
                }
                catch (TimeZoneNotFoundException)
                {
                }
            }

            return TimeZoneInfo.CreateCustomTimeZone("Brasilia", TimeSpan.FromHours(-3), "Brasilia", "Brasilia");
        }
    }
}
