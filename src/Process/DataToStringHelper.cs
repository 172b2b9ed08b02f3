/*
 * Turns raw numbers (byte counts, time spans, transfer rates and frame rates) into display
 * strings. Each static method scales its value to a unit and fills a localized format resource.
 * The methods share no state and can be called in any order.
 */
using System;
using VirtualCamera.Properties;
using System.Web.Configuration;

namespace VirtualCamera.Process
{
    class DataToStringHelper
    {
        public static string FileSizeToString(long theFileSize)
        {
            string aOutputString;
            // determine a human readable size string
            double aKiloNumber;
            double aMegaNumber;
            double aGigaNumber;

            // The long is widened to double so that the divisions keep fractions. For example,
            // 1536 bytes gives 1.5 kilobytes.
            double aFileSize = theFileSize;
            aKiloNumber = aFileSize / 1024;
            aMegaNumber = aKiloNumber / 1024;
            aGigaNumber = aMegaNumber / 1024;

            // The comparisons are strict, so a value of exactly 1 MB (1048576 bytes) fails both
            // tests and shows as "1024.0" kilobytes. Anything under 1 KB also falls to the
            // kilobyte branch, so 512 bytes shows as "0.5".
            if (aGigaNumber > 1.0)
            {
                aOutputString = String.Format(Resources.MultiRecordingDialog_GigaByteSizeString, aGigaNumber.ToString("f1"));
            }
            else if (aMegaNumber > 1.0)
            {
                aOutputString = String.Format(Resources.MultiRecordingDialog_MegaByteSizeString, aMegaNumber.ToString("f1"));
            }
            else
            {
                aOutputString = String.Format(Resources.MultiRecordingDialog_KiloByteSizeString, aKiloNumber.ToString("f1"));
            }
            return aOutputString;
        }



        public static string ElapsedTimeToString(TimeSpan aTimeSpan)
        {
            string aOutputString;

            // determine a human readable Elapsed time
            double aSeconds = aTimeSpan.Seconds + aTimeSpan.Milliseconds / 1000.0;

            // The hour count comes from TotalHours, so whole days fold into hours. For example, 1
            // day 2 h 30 min gives 26 hours and 30 minutes.
            if (aTimeSpan.TotalHours > 1.0)
            {
                int aHours = (int)aTimeSpan.TotalHours;
                aOutputString = String.Format(Resources.MultiRecordingDialog_TimeStringHourMinuteSecond, aHours.ToString(), aTimeSpan.Minutes.ToString(), aSeconds.ToString("f0"));
            }
            else if (aTimeSpan.TotalMinutes > 1.0)
            {
                aOutputString = String.Format(Resources.MultiRecordingDialog_TimeStringMinuteSecond, aTimeSpan.Minutes.ToString(), aSeconds.ToString("f1"));
            }
            else
            {
                aOutputString = String.Format(Resources.MultiRecordingDialog_TimeStringSeconds, aSeconds.ToString("f1"));
            }

            return aOutputString;
        }

        public static string BytesPerSecondToString(double theBytesPerSecond)
        {
            // Calculate bytes per second in KiloBytes and determine if we should use
            // MegaBytes
            double aKBPerSec = theBytesPerSecond / 1024;
            double aMBPerSec = aKBPerSec / 1024;

            string aOutputString;

            // Unlike FileSizeToString, this test uses >=, so exactly 1048576 bytes per second
            // shows as "1.0" in megabytes.
            if (aMBPerSec >= 1.0)
                aOutputString = String.Format(Resources.MainForm_StatusBar_Unit_MBytesPerSec, aMBPerSec.ToString("f1"));
            else
                aOutputString = String.Format(Resources.MainForm_StatusBar_Unit_kBytesPerSec, aKBPerSec.ToString("f1"));
            return aOutputString;
        }


        /// <summary>
        /// Creates display string for Frame Per Second data
        /// </summary>
        /// <param name="theFPS"></param>
        /// <returns></returns>
        public static string FPSToString(Nullable<int> theFPS)
        {
            string aString = "";
            // A null frame rate yields an empty string, and zero yields the resource text for the
            // maximum rate. Any other value is printed as a plain integer.
            if (theFPS.HasValue)
            {
                if ((theFPS == 0) && (theFPS != null))
                    return Resources.FramerateDescription_Max;
                else
                    return theFPS.ToString();
            }
            else
                return aString;
        }

    }
}
