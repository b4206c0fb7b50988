/*
 * Starts the Windows Forms application on MainForm. Offers static helpers that read the executing
 * assembly's version and turn its build and revision numbers into a build date and formatted
 * strings.
 */
namespace BSFdown
{
    using BSFdown.settings;
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }

    public class Util
    {
        public static DateTime getBuildDate()
        {
            Version version = getVersion();
            // Build counts days from 2000-01-01 and Revision counts two-second steps. For example,
            // Build 100 with Revision 3600 gives 2000-04-10 02:00:00, since 100 days after January
            // 1 (2000 being a leap year) is April 10 and 7200 seconds is two hours.
            return new DateTime(2000, 1, 1).AddDays(version.Build).AddSeconds(version.Revision * 2);
        }

        public static string getBuildDateString()
        {
            return getBuildDate().ToString("yyyy/MM/dd");
        }

        public static Version getVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        public static string getVersionLongString()
        {
            return getVersion().ToString(4);
        }

        public static string getVersionShortString()
        {
            return getVersion().ToString(3);
        }
    }
}
