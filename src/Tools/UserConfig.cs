using System;
using System.IO;

namespace Tools
{
    /// <summary>
    /// The user's settings, kept in a small file in the user's folder so that they survive a restart.
    /// </summary>
    public static class UserConfig
    {
        private static readonly string file = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "demo101", "LotteryId.txt");

        /// <summary>
        /// The user's lottery; empty until one is stored.
        /// </summary>
        public static string LotteryId
        {
            get { return File.Exists(file) ? File.ReadAllText(file).Trim() : ""; }
            set
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, value);
            }
        }
    }
}
