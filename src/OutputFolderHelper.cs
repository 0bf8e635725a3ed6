/*
 * Keeps a most-recently-used list of up to five output folders in the settings OutFolder1 to
 * OutFolder5 and mirrors it in the options form's cmbOutputFolder. The recent folders sit from
 * index 5 on, and items 0 to 4 are never touched here. LoadOutputFolders fills those slots from
 * the settings once the fixed items exist. SaveOutputFolder later moves the chosen folder to the
 * front, rebuilds the slots from index 5 and writes the list back to the settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    class OutputFolderHelper
    {
        /// <summary>
        /// Form whose cmbOutputFolder both methods read and rewrite; set once by the constructor.
        /// </summary>
        frmOptions frmOptionsOwner;

        public OutputFolderHelper(frmOptions _frmOptionsOwner)
        {
            this.frmOptionsOwner = _frmOptionsOwner;
        }

        /// <summary>
        /// Acts only when the combo points at index 3 or at a recent folder (index 5 or higher);
        /// any other selection leaves settings and list unchanged. A string starting with the
        /// translated subfolder prefix is accepted without checking the disk, while any other
        /// string must be an existing directory or the method returns.
        /// </summary>
        public void SaveOutputFolder(string folder)
        {

            // Only user can edit folder, if exist
            if (frmOptionsOwner.cmbOutputFolder.SelectedIndex > 4 || frmOptionsOwner.cmbOutputFolder.SelectedIndex == 3)
            {
                // If subfolder not selected and folder not exist, quit
                if (!folder.StartsWith(">" + TranslateHelper.Translate("Subfolder") + " : "))
                {
                    if (!System.IO.Directory.Exists(folder))
                    {
                        return;
                    }
                }

                // Collects the saved folders in slot order, skipping empty slots, so the list
                // holds 0 to 5 entries before the new folder is added.
                List<string> folders = new List<string>();

                if (SimpleMP3Cutter.Properties.Settings.Default.OutFolder1 != string.Empty)
                {
                    folders.Add(SimpleMP3Cutter.Properties.Settings.Default.OutFolder1);
                }

                if (SimpleMP3Cutter.Properties.Settings.Default.OutFolder2 != string.Empty)
                {
                    folders.Add(SimpleMP3Cutter.Properties.Settings.Default.OutFolder2);
                }

                if (SimpleMP3Cutter.Properties.Settings.Default.OutFolder3 != string.Empty)
                {
                    folders.Add(SimpleMP3Cutter.Properties.Settings.Default.OutFolder3);
                }

                if (SimpleMP3Cutter.Properties.Settings.Default.OutFolder4 != string.Empty)
                {
                    folders.Add(SimpleMP3Cutter.Properties.Settings.Default.OutFolder4);
                }

                if (SimpleMP3Cutter.Properties.Settings.Default.OutFolder5 != string.Empty)
                {
                    folders.Add(SimpleMP3Cutter.Properties.Settings.Default.OutFolder5);
                }

                // Puts the folder at the front so it is not listed twice: with saved A, B, C,
                // saving B gives B, A, C, and saving a new D gives D, A, B, C. The match is an
                // exact, case-sensitive string compare.
                int pos = folders.IndexOf(folder);
                if (pos < 0)
                {
                    folders.Insert(0, folder);
                }
                else
                {
                    folders.RemoveAt(pos);
                    folders.Insert(0, folder);
                }

                // Drops every recent-folder item after the five fixed ones; each pass removes
                // index 5, so the loop runs Count minus 5 times.
                int last = frmOptionsOwner.cmbOutputFolder.Items.Count;
                for (int i = 5; i < last; i++)
                {
                    frmOptionsOwner.cmbOutputFolder.Items.RemoveAt(5);
                }

                // Writes back at most five folders in their new order to the combo and to the
                // matching settings slots; when five were saved and a new one arrives, the sixth
                // and oldest entry is dropped.
                for (int i = 0; i < 5 && i < folders.Count; i++)
                {
                    frmOptionsOwner.cmbOutputFolder.Items.Insert(5 + i, folders[i]);

                    if (i == 0)
                    {
                        SimpleMP3Cutter.Properties.Settings.Default.OutFolder1 = (folders[i]);
                    }
                    else if (i == 1)
                    {
                        SimpleMP3Cutter.Properties.Settings.Default.OutFolder2 = (folders[i]);
                    }

                    if (i == 2)
                    {
                        SimpleMP3Cutter.Properties.Settings.Default.OutFolder3 = (folders[i]);
                    }

                    if (i == 3)
                    {
                        SimpleMP3Cutter.Properties.Settings.Default.OutFolder4 = (folders[i]);
                    }

                    if (i == 4)
                    {
                        SimpleMP3Cutter.Properties.Settings.Default.OutFolder5 = (folders[i]);
                    }
                }
                // Selects the first recent slot, which now holds the folder just saved.
                frmOptionsOwner.cmbOutputFolder.SelectedIndex = 5;
            }
        }

        /// <summary>
        /// Inserts the non-empty saved folders from index 5 on, closing up the gaps left by empty
        /// slots; Insert throws if the combo holds fewer than five items at this point.
        /// </summary>
        public void LoadOutputFolders()
        {
            int next = 5;

            if (SimpleMP3Cutter.Properties.Settings.Default.OutFolder1 != string.Empty)
            {
                frmOptionsOwner.cmbOutputFolder.Items.Insert(next++, SimpleMP3Cutter.Properties.Settings.Default.OutFolder1);
            }

            if (SimpleMP3Cutter.Properties.Settings.Default.OutFolder2 != string.Empty)
            {
                frmOptionsOwner.cmbOutputFolder.Items.Insert(next++, SimpleMP3Cutter.Properties.Settings.Default.OutFolder2);
            }

            if (SimpleMP3Cutter.Properties.Settings.Default.OutFolder3 != string.Empty)
            {
                frmOptionsOwner.cmbOutputFolder.Items.Insert(next++, SimpleMP3Cutter.Properties.Settings.Default.OutFolder3);
            }

            if (SimpleMP3Cutter.Properties.Settings.Default.OutFolder4 != string.Empty)
            {
                frmOptionsOwner.cmbOutputFolder.Items.Insert(next++, SimpleMP3Cutter.Properties.Settings.Default.OutFolder4);
            }

            if (SimpleMP3Cutter.Properties.Settings.Default.OutFolder5 != string.Empty)
            {
                frmOptionsOwner.cmbOutputFolder.Items.Insert(next++, SimpleMP3Cutter.Properties.Settings.Default.OutFolder5);
            }
        }
    }
}
