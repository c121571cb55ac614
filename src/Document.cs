/*
 * Keeps the state of one configuration file in shared static fields and writes dated log files.
 * LoadAutoConfigCmd replaces configName and configCmd, and SaveSlotAutoConfigCmd writes those same
 * fields back, so a save stores whatever the last load left. OffLineIO.Config loads a file and
 * then reads these fields at once. TLog appends one timestamped line to a per-name, per-day file
 * in the program's Log folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace LANNOTRA
{
    /// <summary>
    /// The configuration files and the event log
    /// </summary>
    public class Document
    {
        public static String autoConfigPath = String.Empty;
        // Module name and commands of the last configuration file read
        public static String configName = String.Empty;
        public static List<String> configCmd = new List<String>();

        public static void SetAutoConfigPath(String path)
        {
            autoConfigPath = path;
        }

        /// <summary>
        /// Appends the time and the message to path\Log\ + name + yyyyMMdd.log
        /// </summary>
        public static void TLog(String name, String message)
        {
            // GetAppPath ends with a separator, so plain concatenation gives the program folder,
            // then Log, then a closing separator.
            String path = FileUtil.GetAppPath() + "Log\\";
            // If a file named Log exists, Directory.Exists is false and CreateDirectory throws, so
            // the exception reaches the caller.
            FileUtil.MKDir(path);
            // For name "Slot" and message "x", this appends "HH:mm:ss x" to Log\Slot followed by
            // yyyyMMdd.log; an empty name gives just the date.
            File.AppendAllText(path + name + DateTime.Now.ToString("yyyyMMdd") + ".log",
                               DateTime.Now.ToString("HH:mm:ss") + " " + message + Environment.NewLine);
        }

        /// <summary>
        /// Returns the lines starting with ";" in file order, or an empty list when the file is
        /// missing.
        /// </summary>
        public static List<String> LoadConfigComments(String file)
        {
            List<String> comments = new List<String>();
            if (File.Exists(file))
            {
                foreach (String line in File.ReadAllLines(file))
                {
                    if (line.StartsWith(";"))
                        comments.Add(line);
                }
            }
            return comments;
        }

        /// <summary>
        /// Reads the Name= and Cmd= lines of a configuration file
        /// </summary>
        public static bool LoadAutoConfigCmd(String file)
        {
            // Reset before the existence check, so a missing file leaves no name and no commands,
            // which Config reports as 4.
            configName = String.Empty;
            configCmd = new List<String>();
            if (!File.Exists(file))
                return false;
            foreach (String line in File.ReadAllLines(file))
            {
                // A later Name= line overrides an earlier one; Cmd= lines keep file order; any
                // other line is ignored. "Cmd= $012 " yields "$012".
                if (line.StartsWith("Name="))
                    configName = line.Substring(5).Trim();
                else if (line.StartsWith("Cmd="))
                    configCmd.Add(line.Substring(4).Trim());
            }
            return true;
        }

        /// <summary>
        /// Overwrites the file with Name= and then one Cmd= per command, so comment lines are not
        /// kept.
        /// </summary>
        public static void SaveSlotAutoConfigCmd(String file)
        {
            List<String> lines = new List<String>();
            lines.Add("Name=" + configName);
            foreach (String cmd in configCmd)
                lines.Add("Cmd=" + cmd);
            File.WriteAllLines(file, lines);
        }
    }
}
