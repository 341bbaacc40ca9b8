/*
 * Builds file-system paths the application depends on: the folder of the running assembly, the
 * ffmpeg.exe expected inside it, and a per-user folder under the roaming application-data
 * directory named by the "appName" setting. The helpers throw InvalidOperationException instead of
 * returning a partial path when a part is missing.
 */
using System;
using System.Reflection;
using System.IO;
using System.Configuration;

namespace RingtoneMaker.Tools
{
    public class FileTools
    {
        /// <summary>
        /// Appends the executable name to GetApplicationFolder, which already ends in a separator.
        /// </summary>
        public static String GetConverterFilename()
        {
            var fileName = GetApplicationFolder() + @"\" + "ffmpeg.exe";
            return fileName;
        }

        /// <summary>
        /// Returns the folder of the executing assembly with a trailing separator, e.g. "C:\App\"
        /// for "C:\App\RingtoneMaker.exe".
        /// </summary>
        public static String GetApplicationFolder()
        {
            // Location can be empty when the assembly was loaded from bytes rather than from a
            // file, which is the case the next check rejects.
            var executingAssembly = Assembly.GetExecutingAssembly();
            var fullPathToDll = executingAssembly.Location;
            if (string.IsNullOrEmpty(fullPathToDll))
            {
                throw new InvalidOperationException();
            }

            // Cutting at the last separator and keeping it yields the folder with a trailing
            // separator.
            var lastSlashPos = fullPathToDll.LastIndexOf(Path.DirectorySeparatorChar);
            if (lastSlashPos < 0)
            {
                throw new InvalidOperationException();
            }

            return fullPathToDll.Substring(0, lastSlashPos + 1);
        }

        /// <summary>
        /// Throws when the appName setting is missing or empty. Creates the folder only when asked;
        /// otherwise the returned path may not exist.
        /// </summary>
        public static String GetAppCommonFolder(Boolean createIfNotExists)
        {
            var appName = ConfigurationManager.AppSettings["appName"];
            if (string.IsNullOrEmpty(appName))
            {
                throw new InvalidOperationException();
            }

            var currentUserAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var appFolder = currentUserAppDataFolder + @"\" + appName;
            if (createIfNotExists)
            {
                CreateFolderIfNotExists(appFolder);
            }

            return appFolder;
        }

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders.
        /// </summary>
        private static void CreateFolderIfNotExists(String folderName)
        {
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }
        }
    }
}
