using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace AeccCollaborationInterop
{
    /// <summary>
    /// The cloud drawings locked from this machine, one path a line in a file of the user's local
    /// application data, so that a lock taken here is known as this location's own in a later session.
    /// </summary>
    internal static class FileLockLogger
    {
        private static string LogFile =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CloudCollaboration", "FileLocks.log");

        public static bool IsFileLocked(string filePath) => Read().Contains(Key(filePath));

        public static void LockFile(string filePath)
        {
            var paths = Read();
            if (paths.Add(Key(filePath))) Write(paths);
        }

        public static void UnlockFile(string filePath)
        {
            var paths = Read();
            if (paths.Remove(Key(filePath))) Write(paths);
        }

        private static string Key(string filePath) => filePath.ToLower(CultureInfo.InvariantCulture);

        private static HashSet<string> Read() =>
            new HashSet<string>(File.Exists(LogFile) ? File.ReadAllLines(LogFile).Where(l => l.Length > 0) : Enumerable.Empty<string>());

        private static void Write(HashSet<string> paths)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
            File.WriteAllLines(LogFile, paths);
        }
    }
}
