/*
 * Converts a count of seconds into hours, minutes and seconds joined by colons. Zero gets a fixed
 * phrase instead of a time.
 */
namespace TimeFormatting
{
    class DurationFormatter
    {
        #region FormatDuration Method

        /// <summary>
        /// Format seconds in HH:MM:SS time format.
        /// </summary>
        /// <param name="secs">Seconds</param>
        /// <returns>Formated time</returns>
        public static string FormatDuration(long secs)
        {

            if (secs == 0)
            {
                // The zero case returns text ending in a comma rather than a time value.
                return "In a moment"+",";
            }
            else
            {

                short h = 0;
                short m = 0;
                short s = 0;

                // This test holds for every secs of -3599 or more, so the else branch runs only
                // for input below -3599. For example, 3725 gives h=1, m=125/60=2 and s=125%60=5.
                if (secs / 3600 >= 0)
                {
                    // The cast to short wraps once the hours reach 32768.
                    h = (short)(secs / 3600);
                    if ((secs % 3600) / 60 >= 0)
                    {
                        m = (short)((secs % 3600) / 60);
                        s = (short)((secs % 3600) % 60);
                    }
                    else
                    {
                        s = (short)secs;
                    }
                }
                else
                {
                    if (secs / 60 >= 0)
                    {
                        m = (short)(secs / 60);
                        s = (short)(secs % 60);
                    }
                    else
                    {
                        s = (short)secs;
                    }
                }
                // Each part is formatted with a string that DecryptString returns for a fixed id.
                // The three parts are then joined with colons.
                return h.ToString(ProcessMemory.ProcessPatcher.DecryptString(50248)) + ":"
                    + m.ToString(ProcessMemory.ProcessPatcher.DecryptString(50262)) + ":"
                    + s.ToString(ProcessMemory.ProcessPatcher.DecryptString(50276));
            }
        }
        #endregion
    }
}
