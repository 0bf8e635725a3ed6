/*
 * Keeps a most-recent-first list of paths in a text file and mirrors it into the owner form's Open
 * drop-down. AddRecentFile reads the file, moves the path to the front, trims the list to
 * MaxRecentFiles, writes it back and refills the menu. The list is kept only in the file, which is
 * read anew on each call. frmMainOwner must be set before either instance method runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// The recent files, newest first, kept in recent-files.txt in the application data folder
    /// and listed in the Open button's drop-down.
    /// </summary>
    public class RecentFilesHelper
    {
        public frmMain frmMainOwner = null;
        public static int MaxRecentFiles = 10;

        private static string RecentFilesPath
        {
            get { return Module.AppDataDirectory + "recent-files.txt"; }
        }

        public static List<string> GetRecentFiles()
        {
            try
            {
                // A missing or unreadable file gives an empty list, and blank lines are dropped.
                if (File.Exists(RecentFilesPath))
                    return File.ReadAllLines(RecentFilesPath).Where(l => l.Trim() != string.Empty).ToList();
            }
            catch { }
            return new List<string>();
        }

        public void FillMenuRecentFile()
        {
            frmMainOwner.tsdbOpen.DropDownItems.Clear();
            foreach (string f in GetRecentFiles())
                frmMainOwner.tsdbOpen.DropDownItems.Add(f);
        }

        public void AddRecentFile(string filepath)
        {
            List<string> lst = GetRecentFiles();
            // The match ignores case, so "C:\a.mp3" and "c:\A.MP3" end up as one entry.
            lst.RemoveAll(f => string.Equals(f, filepath, StringComparison.OrdinalIgnoreCase));
            lst.Insert(0, filepath);
            if (lst.Count > MaxRecentFiles) lst.RemoveRange(MaxRecentFiles, lst.Count - MaxRecentFiles);
            try
            {
                Directory.CreateDirectory(Module.AppDataDirectory);
                File.WriteAllLines(RecentFilesPath, lst);
            }
            catch { }
            FillMenuRecentFile();
        }
    }
}
