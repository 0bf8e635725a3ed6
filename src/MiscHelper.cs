using System;
using System.IO;

namespace SimpleMP3Cutter
{
    public class MiscHelper
    {
        /// <summary>
        /// Runs as the last main window closes: the temporary files the program made are deleted.
        /// </summary>
        public static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            for (int i = 0; i < Module.GeneratedTemporaryFiles.Count; i++)
            {
                try
                {
                    if (File.Exists(Module.GeneratedTemporaryFiles[i]))
                        File.Delete(Module.GeneratedTemporaryFiles[i]);
                }
                catch { }
            }
        }
    }
}
