/*
 * Builds paths relative to the program folder and creates folders when they are missing.
 */
using System;
using System.IO;
namespace LANNOTRA
{
    public class FileUtil
    {
        /// <summary>
        /// The program's folder, with a closing separator
        /// </summary>
        public static String GetAppPath()
        {
            // Trimming first and then appending gives exactly one trailing separator.
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        public static void MKDir(String path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }
    }
}
