/*
 * A WinForms control that manages equalizer presets and the slider row of the ucEqualizer it is
 * given as owner. LoadEqualizerPresets reads a text file in the user's application data folder
 * into dtPresets and cmbPreset. On first use that file is copied from the program folder. Picking
 * a preset turns its row into EqualizerSliderValue items, and AddEqualizerSliders rebuilds every
 * EqualizerSlider in the owner from them. SavePreset and delete change dtPresets, rewrite the
 * whole file with SaveEqualizerPresets, then reload it. The clear, invert, add-frequency and
 * more/less buttons act directly on the owner's sliders, so ucEqualizerOwner must be set before
 * any of them run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Holds no sliders itself; every gain it reads or writes belongs to an EqualizerSlider inside
    /// ucEqualizerOwner.Controls.
    /// </summary>
    public class ucEqualizerDetails : UserControl
    {
        /// <summary>
        /// Supplies the sliders, GainWidth, ZeroGainPos and the controls named txtmax, txtmin,
        /// lblmax and lblmin that the layout code moves.
        /// </summary>
        public ucEqualizer ucEqualizerOwner;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its items are the preset names in file order, and cmbPreset_SelectedIndexChanged uses
        /// the selected index as a row index into dtPresets.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPreset;
        private System.Windows.Forms.Button btnSavePreset;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnDeletePreset;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnInvert;
        public System.Windows.Forms.NumericUpDown nudWidth;
        public System.Windows.Forms.ComboBox cmbWidthType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnAddFrequency;
        private System.Windows.Forms.Button btnMoreLessFrequencies;
        /// <summary>
        /// Columns are name, preamp and one int column per frequency named like "1000Hz". Each load
        /// replaces this table with a new one.
        /// </summary>
        public DataTable dtPresets = new DataTable("table");

        /// <summary>
        /// These codes must stay in the same order as the width type items, because
        /// GetWidthType maps by index.
        /// </summary>
        private static List<String> lstWidthType = new List<string>() { "h", "q", "o", "s" };
        
        /// <summary>
        /// InitializeComponent must run first because loading fills cmbPreset.
        /// </summary>
        public ucEqualizerDetails()
        {
            InitializeComponent();
            LoadEqualizerPresets();
        }

        /// <summary>
        /// Rebuilds dtPresets and the preset list from the file. It understands two line formats.
        /// Old preamp= and eq_data= values are converted to the relative gain scale. new_preamp=
        /// and new_eq_data= values, which SaveEqualizerPresets writes, are stored as they are. A
        /// header line "[name]" starts each preset, and the following lines fill it in.
        /// </summary>
        public void LoadEqualizerPresets()
        {
            // This path is built the same way in SaveEqualizerPresets, so the two must change
            // together.
            string presetsFile = System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.ApplicationData) + @"\" + Module.ShortApplicationTitle + @"\equalizer-presets.txt";

            #region create equalizer preset file if not exists
            if (!File.Exists(presetsFile))
            {
                if (!Directory.Exists(Path.GetDirectoryName(presetsFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(presetsFile));
                }
                // A failed copy is ignored. The File.Exists check below then skips loading, and
                // the table and list stay as they were.
                try
                {
                    File.Copy(Application.StartupPath + @"\equalizer-presets.txt", presetsFile, true);
                }
                catch (Exception)
                {
                }
            }
            #endregion
            
            if (File.Exists(presetsFile))
            {
                cmbPreset.Items.Clear();

                // A fresh table drops columns that a previous load added for extra frequencies,
                // unless the file names them again.
                dtPresets = new DataTable("table");

                dtPresets.Columns.Add("name", typeof(string));
                dtPresets.Columns.Add("preamp", typeof(int));

                // Eleven default band columns. The old eq_data format fills only ten of them, 70
                // Hz to 16000 Hz, so 20Hz stays null for such presets.
                List<int> lstFrequencies = new List<int>();
                lstFrequencies.Add(20);
                lstFrequencies.Add(70);
                lstFrequencies.Add(180);
                lstFrequencies.Add(320);
                lstFrequencies.Add(600);
                lstFrequencies.Add(1000);
                lstFrequencies.Add(3000);
                lstFrequencies.Add(6000);
                lstFrequencies.Add(12000);
                lstFrequencies.Add(14000);
                lstFrequencies.Add(16000);

                for (int i = 0; i < lstFrequencies.Count; i++)
                {
                    dtPresets.Columns.Add(lstFrequencies[i].ToString() + "Hz", typeof(int));
                }

                using (StreamReader sr = new StreamReader(presetsFile))
                {
                    string line = null;

                    // The row being built. A header creates it, and an eq_data or new_eq_data line
                    // adds it to the table, so value lines rely on a header coming before them.
                    DataRow dr = null;

                    while ((line = sr.ReadLine()) != null)
                    {
                        String s = line.Trim();
                        #region [name]
                        // "[]" is the header of a preset saved with an empty name.
                        if (s.StartsWith("[") && s.EndsWith("]") && s.Length >= 2)
                        {
                            // Strips the brackets, so "[Rock]" gives "Rock".
                            String name = s.Substring(1, s.Length - 2);

                            dr = dtPresets.NewRow();

                            dr["name"] = name;
                            cmbPreset.Items.Add(name);
                        }
                        #endregion
                        #region preamp
                        else if (s.StartsWith("preamp="))
                        {
                            string temp = s.Substring("preamp=".Length);

                            // Old values count down from 31 and are scaled by 12/32, then cast
                            // toward zero. For example, 0 gives 31*12/32 = 11.625, so 11. The
                            // value 31 gives 0, and 40 gives -9*12/32 = -3.375, so -3.
                            decimal offset = 31 - Int32.Parse(temp);

                            dr["preamp"] = (int)((offset * 12) / 32);
                        }
                        #endregion
                        #region eq_data
                        else if (s.StartsWith("eq_data="))
                        {
                            // RemoveEmptyEntries drops empty fields, such as one after a trailing
                            // comma.
                            string[] arrtemp = s.Substring("eq_data=".Length).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                            int[] nos = new int[arrtemp.Length];
                            for (int i = 0; i < arrtemp.Length; i++)
                            {
                                decimal offset = 31 - Int32.Parse(arrtemp[i]);

                                // Uses the same conversion as the preamp line above.
                                nos[i] = (int)((offset * 12) / 32);
                            }

                            // Only exactly ten values are mapped. Any other count leaves the band
                            // cells null, but the row is still added below.
                            if (nos.Length == 10)
                            {
                                dr["70Hz"] = nos[0];
                                dr["180Hz"] = nos[1];
                                dr["320Hz"] = nos[2];
                                dr["600Hz"] = nos[3];
                                dr["1000Hz"] = nos[4];
                                dr["3000Hz"] = nos[5];
                                dr["6000Hz"] = nos[6];
                                dr["12000Hz"] = nos[7];
                                dr["14000Hz"] = nos[8];
                                dr["16000Hz"] = nos[9];
                            }

                            dtPresets.Rows.Add(dr);
                        }
                        #endregion
                        #region new_prenap=
                        else if (s.StartsWith("new_preamp=") && s.Length > "new_preamp=".Length)
                        {
                            // Save writes a preset without a preamp as "new_preamp=", which
                            // leaves it without one again.
                            dr["preamp"] = Int32.Parse(s.Substring("new_preamp=".Length));
                        }
                        #endregion
                        #region new_eq_data=
                        else if (s.StartsWith("new_eq_data="))
                        {
                            // Each entry is "hz|value". For example, "1000|-3" stores -3 in column
                            // 1000Hz.
                            string[] arrtemp = s.Substring("new_eq_data=".Length).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                            for (int i = 0; i < arrtemp.Length; i++)
                            {
                                int pos = arrtemp[i].IndexOf("|");

                                // Skips entries whose bar is the last character, such as the "20|"
                                // that SaveEqualizerPresets writes for a null cell, so that band
                                // stays null.
                                if (pos < arrtemp[i].Length - 1)
                                {
                                    String hz = arrtemp[i].Substring(0, pos);

                                    int value = Int32.Parse(arrtemp[i].Substring(pos + 1));

                                    // A frequency not seen before adds a column to the whole
                                    // table, and rows read earlier get null in it.
                                    if (dtPresets.Columns.IndexOf(hz + "Hz") < 0)
                                    {
                                        dtPresets.Columns.Add(hz + "Hz", typeof(int));
                                    }

                                    dr[hz + "Hz"] = value;
                                }
                            }

                            dtPresets.Rows.Add(dr);
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Finds a row whose name matches after trimming and lower-casing, so " Rock " matches
        /// "rock". It overwrites that row and renames it to the new spelling; if no row matches, it
        /// appends a new one. Values are slider positions minus ZeroGainPos, so 0 means flat. Bands
        /// in a matched row with no slider on screen keep their earlier values. The table is then
        /// written to disk and read back.
        /// </summary>
        public void SavePreset(String preset_name)
        {
            bool found = false;
            for (int i = 0; i < dtPresets.Rows.Count; i++)
            {
                if (dtPresets.Rows[i]["name"].ToString().Trim().ToLower() == preset_name.Trim().ToLower())
                {
                    found = true;
                    DataRow dr = dtPresets.Rows[i];
                    dr["name"] = preset_name;

                    #region save values
                    foreach (System.Windows.Forms.Control c in ucEqualizerOwner.Controls)
                    {
                        if (c as EqualizerSlider != null)
                        {
                            EqualizerSlider es = c as EqualizerSlider;

                            // Hz -1 marks the preamp slider.
                            if (es.Hz != -1)
                            {
                                // A frequency added with Add Frequency gets a new column here, and
                                // every other row is null in it.
                                if (dtPresets.Columns.IndexOf(es.Hz.ToString() + "Hz") < 0)
                                {
                                    dtPresets.Columns.Add(es.Hz.ToString() + "Hz", typeof(int));
                                }
                                // For example, with ZeroGainPos 12 a slider at 15 is stored as 3.
                                dr[es.Hz.ToString() + "Hz"] = (es.tbGain.Value - ucEqualizerOwner.ZeroGainPos);
                            }
                            else
                            {
                                dr["preamp"] = (es.tbGain.Value - ucEqualizerOwner.ZeroGainPos);
                            }
                        }
                    }
                    #endregion

                    // Only the first matching row is updated.
                    break;
                }
            }

            if (!found)
            {
                // Same value capture as above, applied to a new row.
                DataRow dr = dtPresets.NewRow();
                dr["name"] = preset_name;

                #region save values
                foreach (System.Windows.Forms.Control c in ucEqualizerOwner.Controls)
                {
                    if (c as EqualizerSlider != null)
                    {
                        EqualizerSlider es = c as EqualizerSlider;

                        if (es.Hz != -1)
                        {
                            if (dtPresets.Columns.IndexOf(es.Hz.ToString() + "Hz") < 0)
                            {
                                dtPresets.Columns.Add(es.Hz.ToString() + "Hz", typeof(int));
                            }
                            dr[es.Hz.ToString() + "Hz"] = (es.tbGain.Value - ucEqualizerOwner.ZeroGainPos);
                        }
                        else
                        {
                            dr["preamp"] = (es.tbGain.Value - ucEqualizerOwner.ZeroGainPos);
                        }
                    }
                }
                #endregion

                dtPresets.Rows.Add(dr);
            }

            // Writing first and then reloading makes dtPresets and cmbPreset match the file again.
            SaveEqualizerPresets();

            LoadEqualizerPresets();
        }

        /// <summary>
        /// Overwrites the file with every row in the new format. Each row is a header, a new_preamp
        /// line and a new_eq_data line. The new_eq_data line lists each column whose name ends in
        /// "hz", in table column order. A null cell is written as an empty string, for example
        /// "[Rock]", "new_preamp=0", "new_eq_data=20|,70|3,...". The folder must already exist;
        /// LoadEqualizerPresets creates it.
        /// </summary>
        public void SaveEqualizerPresets()
        {
            using (StreamWriter sw = new StreamWriter(System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.ApplicationData) + @"\" + Module.ShortApplicationTitle + @"\equalizer-presets.txt"))
            {
                for (int i = 0; i < dtPresets.Rows.Count; i++)
                {
                    DataRow dr = dtPresets.Rows[i];

                    sw.WriteLine("[" + dr["name"].ToString() + "]");

                    sw.WriteLine("new_preamp=" + dr["preamp"].ToString());

                    sw.Write("new_eq_data=");

                    bool anyBandWritten = false;
                    for (int j = 0; j < dtPresets.Columns.Count; j++)
                    {
                        // The case-insensitive suffix test skips the name and preamp columns.
                        if (dtPresets.Columns[j].ColumnName.ToLower().EndsWith("hz"))
                        {
                            // Removes the two-letter suffix, so "1000Hz" gives "1000".
                            String hz = dtPresets.Columns[j].ColumnName.Substring(0, dtPresets.Columns[j].ColumnName.Length - 2);

                            // anyBandWritten puts commas only between entries.
                            sw.Write((anyBandWritten ? "," : "") + hz + "|" + dr[j].ToString());

                            anyBandWritten = true;
                        }
                    }

                    sw.Write(Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Sets every slider, the preamp slider included, to the zero-gain position.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Control c in ucEqualizerOwner.Controls)
            {
                if (c as EqualizerSlider != null)
                {
                    EqualizerSlider eq = c as EqualizerSlider;

                    // A range without 0 dB puts the slider at its nearest end.
                    eq.tbGain.Value = Math.Max(eq.tbGain.Minimum, Math.Min(eq.tbGain.Maximum, ucEqualizerOwner.ZeroGainPos));
                    // tbGain_Scroll is called directly after the value is set, so the slider's own
                    // scroll handling runs for this change too.
                    eq.tbGain_Scroll(null, null);
                }
            }
        }

        private void btnInvert_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Control c in ucEqualizerOwner.Controls)
            {
                if (c as EqualizerSlider != null)
                {
                    EqualizerSlider eq = c as EqualizerSlider;

                    // Mirrors each gain around ZeroGainPos. For example, with ZeroGainPos 12,
                    // value 15 becomes 9 and 9 becomes 15. A slider at zero is left alone, and a
                    // mirrored gain past the range stops at its end.
                    int v = (eq.tbGain.Value - ucEqualizerOwner.ZeroGainPos);
                    if (v > 0)
                    {
                        eq.tbGain.Value = Math.Max(eq.tbGain.Minimum, ucEqualizerOwner.ZeroGainPos - v);
                    }
                    else if (v < 0)
                    {
                        eq.tbGain.Value = Math.Min(eq.tbGain.Maximum, ucEqualizerOwner.ZeroGainPos + Math.Abs(v));
                    }

                    eq.tbGain_Scroll(null, null);
                }
            }
        }

        /// <summary>
        /// Turns the selected row into slider values. Null band cells are skipped, so such a
        /// frequency gets no slider, and a null preamp becomes 0. The list then replaces all of the
        /// owner's sliders. This relies on list items and table rows lining up one to one, which
        /// holds when every header in the file is followed by an eq_data or new_eq_data line.
        /// </summary>
        private void cmbPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 when nothing is selected.
            if (dtPresets.Rows.Count > 0 && cmbPreset.SelectedIndex >= 0)
            {
                DataRow dr = dtPresets.Rows[cmbPreset.SelectedIndex];

                List<EqualizerSliderValue> lsteq = new List<EqualizerSliderValue>();

                for (int i = 0; i < dr.Table.Columns.Count; i++)
                {
                    if (dr.Table.Columns[i].ColumnName.ToLower().EndsWith("hz"))
                    {
                        // "180Hz" gives 180.
                        String hz = dr.Table.Columns[i].ColumnName.Substring(0, dr.Table.Columns[i].ColumnName.Length - 2);

                        if (!Convert.IsDBNull(dr[i]))
                        {
                            lsteq.Add(new EqualizerSliderValue(Int32.Parse(hz), (int)dr[i]));
                        }
                    }
                    else if (dr.Table.Columns[i].ColumnName.ToLower() == "preamp")
                    {
                        int v = (Convert.IsDBNull(dr[i])) ? 0 : (int)dr[i];
                        lsteq.Add(new EqualizerSliderValue(-1, v));
                    }
                }

                AddEqualizerSliders(lsteq);
            }
        }

        /// <summary>
        /// The combo text is the name. A new text creates a preset, an existing name in any case
        /// overwrites it, and empty text saves a preset with header "[]".
        /// </summary>
        private void btnSavePreset_Click(object sender, EventArgs e)
        {
            SavePreset(cmbPreset.Text);
        }

        /// <summary>
        /// Removes only the first row whose trimmed, lower-cased name matches. The file is
        /// rewritten and reloaded even when nothing matched.
        /// </summary>
        private void btnDeletePreset_Click(object sender, EventArgs e)
        {
            if (Module.ShowQuestionDialog(TranslateHelper.Translate("Delete Preset. Are you sure ?"), TranslateHelper.Translate("Delete Preset ?")) == 
                DialogResult.Yes)
            {
                for (int i = 0; i < dtPresets.Rows.Count; i++)
                {
                    if (dtPresets.Rows[i]["name"].ToString().Trim().ToLower() == cmbPreset.Text.Trim().ToLower())
                    {
                        dtPresets.Rows.RemoveAt(i);
                        break;
                    }
                }

                SaveEqualizerPresets();

                LoadEqualizerPresets();
            }
        }

        /// <summary>
        /// Filling happens on Load, so GetWidthType on this control needs Load to have run first.
        /// </summary>
        private void ucEqualizerDetails_Load(object sender, EventArgs e)
        {
            FillWidthTypes(cmbWidthType, "h");
        }

        /// <summary>
        /// Fills a filter-width type box (this one and those of the effect panels) and selects the
        /// given code.
        /// </summary>
        public static void FillWidthTypes(ComboBox cmbWidthType, string selected)
        {
            cmbWidthType.Items.Add(TranslateHelper.Translate("Hz"));
            cmbWidthType.Items.Add(TranslateHelper.Translate("Q-Factor"));
            cmbWidthType.Items.Add(TranslateHelper.Translate("Octave"));
            cmbWidthType.Items.Add(TranslateHelper.Translate("Slope"));

            // selected must be one of h, q, o or s. Any other code gives index -1 and leaves no
            // selection. Items are appended, so the box is expected to start empty.
            cmbWidthType.SelectedIndex = lstWidthType.IndexOf(selected);
        }

        /// <summary>
        /// Reads this control's own width-type box.
        /// </summary>
        public String GetWidthType()
        {
            return GetWidthType(cmbWidthType);
        }

        public static String GetWidthType(ComboBox cmbWidthType)
        {
            // This needs a selection. FillWidthTypes sets one, and index -1 would throw.
            return lstWidthType[cmbWidthType.SelectedIndex];
        }

        /// <summary>
        /// Asks for a frequency and places a new slider where the row currently ends. The text
        /// boxes and labels then move right by the slider width plus 12. For example, with txtmax
        /// at 500 and a slider 40 wide, the slider goes to 488 and the boxes to 540.
        /// </summary>
        private void btnAddFrequency_Click(object sender, EventArgs e)
        {
            frmNumericUpDown frm = new frmNumericUpDown(frmNumericUpDown.EnumFormType.AddEqualizerFrequency);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                EqualizerSlider eqs = new EqualizerSlider((int)(frm.nudValue.Value), ucEqualizerOwner.GainWidth, ucEqualizerOwner.ZeroGainPos);
                ucEqualizerOwner.Controls.Add(eqs);
                // AddEqualizerSliders puts txtmax 12 past the last slider, so subtracting 12 gives
                // the row's right edge.
                int p = ucEqualizerOwner.Controls["txtmax"].Left - 12;
                eqs.Left = p;
                eqs.Top = 0;
                p = p + eqs.Width + 12;
                ucEqualizerOwner.Controls["txtmax"].Left = p;
                ucEqualizerOwner.Controls["txtmin"].Left = p;
                ucEqualizerOwner.Controls["lblmax"].Left = p + ucEqualizerOwner.Controls["txtmax"].Width;
                ucEqualizerOwner.Controls["lblmin"].Left = p + ucEqualizerOwner.Controls["txtmax"].Width;
            }
        }

        /// <summary>
        /// Replaces all of the owner's sliders. It sorts the values with the ordering
        /// EqualizerSliderValue defines and disposes the old sliders. A preamp slider is placed at
        /// x 0, and each non-preamp value gets a slider to the right of the previous one. Layout is
        /// suspended on the owner and the parent form, and the finally block resumes it even when
        /// something throws. ParentForm must not be null.
        /// </summary>
        public void AddEqualizerSliders(List<EqualizerSliderValue> lsteq)
        {
            try
            {
                ucEqualizerOwner.SuspendLayout();
                this.ParentForm.SuspendLayout();
                lsteq.Sort();
                List<EqualizerSlider> lsteqs = new List<EqualizerSlider>();
                // Sliders are collected first and removed in a second loop, so the collection
                // being enumerated is not changed during the loop.
                foreach (System.Windows.Forms.Control c in ucEqualizerOwner.Controls)
                {
                    if (c as EqualizerSlider != null)
                    {
                        lsteqs.Add((EqualizerSlider)c);
                    }
                }

                foreach (EqualizerSlider c in lsteqs)
                {
                    ucEqualizerOwner.Controls.Remove(c);
                    c.Parent = null;
                    c.Dispose();
                }

                int LocX = 0, LocY = 0;

                //Thêm preamp vào đầu tiên
                EqualizerSlider eq0 = new EqualizerSlider(ucEqualizerOwner.GainWidth, ucEqualizerOwner.ZeroGainPos, TranslateHelper.Translate("Preamp"), TranslateHelper.Translate("Preamplify"));
                ucEqualizerOwner.Controls.Add(eq0);
                eq0.Left = LocX; eq0.Top = LocY;
                LocX += eq0.Width;
                for (int i = 0; i < lsteq.Count; i++)
                {
                    int hz = lsteq[i].Hz;

                    #region not preamp
                    // Values with Hz -1 set the preamp slider's gain instead. If there are
                    // several, the last one wins.
                    if (hz != -1)
                    {
                        EqualizerSlider eq = new EqualizerSlider(hz, ucEqualizerOwner.GainWidth, ucEqualizerOwner.ZeroGainPos);
                        ucEqualizerOwner.Controls.Add(eq);

                        // Receives the same relative value that SavePreset stores, tbGain.Value
                        // minus ZeroGainPos.
                        eq.GainValue = lsteq[i].Value;

                        eq.Left = LocX; eq.Top = LocY;

                        LocX += eq.Width;
                    }
                    #endregion
                    else
                    {
                        eq0.GainValue = lsteq[i].Value;
                    }
                }
                // Leaves a 12-pixel gap before the min and max boxes. The labels go just right of
                // the boxes.
                LocX += 12;
                ucEqualizerOwner.Controls["txtmax"].Left = LocX;
                ucEqualizerOwner.Controls["txtmin"].Left = LocX;
                ucEqualizerOwner.Controls["lblmax"].Left = LocX + ucEqualizerOwner.Controls["txtmax"].Width;
                ucEqualizerOwner.Controls["lblmin"].Left = LocX + ucEqualizerOwner.Controls["txtmax"].Width;
                // Widens the form to fit the three-levels-up container's Left plus the parent's
                // width. If the form then reaches past the primary screen's working area, it moves
                // left. For example, width 900 at left 600 on a 1400-wide area moves to left 500.
                if (this.ParentForm.Width < this.Parent.Parent.Parent.Left + this.Parent.Width)
                {
                    this.ParentForm.Width = this.Parent.Parent.Parent.Left + this.Parent.Width;
                    if (this.ParentForm.Width + this.ParentForm.Left > Screen.PrimaryScreen.WorkingArea.Width)
                    {
                        this.ParentForm.Left = Screen.PrimaryScreen.WorkingArea.Width - this.ParentForm.Width;
                    }
                }
            }
            finally
            {
                ucEqualizerOwner.ResumeLayout();
                this.ParentForm.ResumeLayout();
            }
        }

        /// <summary>
        /// Starts true, so the first click goes to the else branch, merges the 11-frequency list
        /// and sets it to false. The next click merges the 31-frequency list.
        /// </summary>
        private bool MoreFrequencies = true;

        /// <summary>
        /// Captures each slider's Hz and GainValue, the preamp's Hz -1 included, then disposes the
        /// sliders. It adds every listed frequency that is not already present with gain 0 and
        /// rebuilds the row. Frequencies already on screen keep their gains, so the chosen list
        /// only adds missing ones.
        /// </summary>
        public void btnMoreLessFrequencies_Click(object sender, EventArgs e)
        {
            string lstFrequencies = "";
            if (!MoreFrequencies)
            {
                MoreFrequencies = true;
                
                lstFrequencies = "20,25,31,40,50,63,80,100,125,160,200,250,315,400,500,630,800,1000,1250,1600,2000,2500,3150,4000,5000,6300,8000,10000,12500,16000,20000";
                btnMoreLessFrequencies.Text = TranslateHelper.Translate("Less Frequencies");
            }
            else
            {
                MoreFrequencies = false;
                
                lstFrequencies = "20,70,180,320,600,1000,3000,6000,12000,14000,16000";
                btnMoreLessFrequencies.Text = TranslateHelper.Translate("More Frequencies");
            }

            String[] arrFrequencies = lstFrequencies.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            string onscreenFrequencies = "";
            List<EqualizerSlider> lsteqs = new List<EqualizerSlider>();
            List<EqualizerSliderValue> lsteqv = new List<EqualizerSliderValue>();
            foreach (System.Windows.Forms.Control c in ucEqualizerOwner.Controls)
            {
                if (c as EqualizerSlider != null)
                {
                    EqualizerSlider eq = (EqualizerSlider)c;
                    lsteqs.Add(eq);

                    lsteqv.Add(new EqualizerSliderValue(eq.Hz, eq.GainValue));
                }
            }
            foreach (EqualizerSlider c in lsteqs)
            {
                onscreenFrequencies = onscreenFrequencies + c.Hz.ToString() + ",";
                ucEqualizerOwner.Controls.Remove(c);
                c.Parent = null;
                c.Dispose();
            }
            for (int i = 0; i < arrFrequencies.Length; i++)
            {
                int fre = Int32.Parse(arrFrequencies[i]);

                bool found = false;
                foreach (EqualizerSliderValue esv in lsteqv)
                {
                    // A linear search is enough for lists of at most 31 frequencies plus what is
                    // on screen.
                    if (esv.Hz == fre)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found) 
                {
                    lsteqv.Add(new EqualizerSliderValue(fre, 0));
                }
            }

            
            // The rebuild sorts the merged list, so new frequencies fall into place among the kept
            // ones.
            AddEqualizerSliders(lsteqv);
        }

        /// <summary>
        /// The components container owns toolTip1, so disposing it releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls and wires the preset, button and Load handlers. cmbWidthType
        /// is left empty here and filled on Load. nudWidth takes two decimals, tops out at 99999
        /// and starts at 200.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbPreset = new System.Windows.Forms.ComboBox();
            this.btnSavePreset = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDeletePreset = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnInvert = new System.Windows.Forms.Button();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.cmbWidthType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAddFrequency = new System.Windows.Forms.Button();
            this.btnMoreLessFrequencies = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Preset :";
            // 
            // cmbPreset
            // 
            this.cmbPreset.FormattingEnabled = true;
            this.cmbPreset.Location = new System.Drawing.Point(57, 3);
            this.cmbPreset.Name = "cmbPreset";
            this.cmbPreset.Size = new System.Drawing.Size(292, 24);
            this.cmbPreset.TabIndex = 1;
            this.cmbPreset.SelectedIndexChanged += new System.EventHandler(this.cmbPreset_SelectedIndexChanged);
            // 
            // btnSavePreset
            // 
            this.btnSavePreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSavePreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSavePreset.Image = global::SimpleMP3Cutter.Properties.Resources.disk_blue;
            this.btnSavePreset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSavePreset.Location = new System.Drawing.Point(355, 0);
            this.btnSavePreset.Name = "btnSavePreset";
            this.btnSavePreset.Size = new System.Drawing.Size(28, 29);
            this.btnSavePreset.TabIndex = 149;
            this.toolTip1.SetToolTip(this.btnSavePreset, "Save Preset");
            this.btnSavePreset.UseVisualStyleBackColor = true;
            this.btnSavePreset.Click += new System.EventHandler(this.btnSavePreset_Click);
            // 
            // btnDeletePreset
            // 
            this.btnDeletePreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeletePreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeletePreset.Image = global::SimpleMP3Cutter.Properties.Resources.delete;
            this.btnDeletePreset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDeletePreset.Location = new System.Drawing.Point(389, 0);
            this.btnDeletePreset.Name = "btnDeletePreset";
            this.btnDeletePreset.Size = new System.Drawing.Size(28, 29);
            this.btnDeletePreset.TabIndex = 150;
            this.toolTip1.SetToolTip(this.btnDeletePreset, "Delete Preset");
            this.btnDeletePreset.UseVisualStyleBackColor = true;
            this.btnDeletePreset.Click += new System.EventHandler(this.btnDeletePreset_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Image = global::SimpleMP3Cutter.Properties.Resources.brush2;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClear.Location = new System.Drawing.Point(433, 118);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(135, 29);
            this.btnClear.TabIndex = 151;
            this.btnClear.Text = "&Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnInvert
            // 
            this.btnInvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInvert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInvert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnInvert.Location = new System.Drawing.Point(292, 118);
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Size = new System.Drawing.Size(135, 29);
            this.btnInvert.TabIndex = 152;
            this.btnInvert.Text = "&Invert";
            this.btnInvert.UseVisualStyleBackColor = true;
            this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
            // 
            // nudWidth
            // 
            this.nudWidth.DecimalPlaces = 2;
            this.nudWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.nudWidth.Location = new System.Drawing.Point(96, 59);
            this.nudWidth.Margin = new System.Windows.Forms.Padding(4);
            this.nudWidth.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(104, 22);
            this.nudWidth.TabIndex = 155;
            this.nudWidth.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // cmbWidthType
            // 
            this.cmbWidthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWidthType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbWidthType.FormattingEnabled = true;
            this.cmbWidthType.Location = new System.Drawing.Point(208, 58);
            this.cmbWidthType.Name = "cmbWidthType";
            this.cmbWidthType.Size = new System.Drawing.Size(141, 24);
            this.cmbWidthType.TabIndex = 154;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(8, 61);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 153;
            this.label3.Text = "Band-width :";
            // 
            // btnAddFrequency
            // 
            this.btnAddFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddFrequency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddFrequency.Image = global::SimpleMP3Cutter.Properties.Resources.add;
            this.btnAddFrequency.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddFrequency.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAddFrequency.Location = new System.Drawing.Point(151, 118);
            this.btnAddFrequency.Name = "btnAddFrequency";
            this.btnAddFrequency.Size = new System.Drawing.Size(135, 29);
            this.btnAddFrequency.TabIndex = 156;
            this.btnAddFrequency.Text = "&Add Frequency";
            this.btnAddFrequency.UseVisualStyleBackColor = true;
            this.btnAddFrequency.Click += new System.EventHandler(this.btnAddFrequency_Click);
            // 
            // btnMoreLessFrequencies
            // 
            this.btnMoreLessFrequencies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMoreLessFrequencies.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoreLessFrequencies.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMoreLessFrequencies.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnMoreLessFrequencies.Location = new System.Drawing.Point(11, 118);
            this.btnMoreLessFrequencies.Name = "btnMoreLessFrequencies";
            this.btnMoreLessFrequencies.Size = new System.Drawing.Size(135, 29);
            this.btnMoreLessFrequencies.TabIndex = 157;
            this.btnMoreLessFrequencies.Text = "&More Frequencies";
            this.btnMoreLessFrequencies.UseVisualStyleBackColor = true;
            this.btnMoreLessFrequencies.Click += new System.EventHandler(this.btnMoreLessFrequencies_Click);
            // 
            // ucEqualizerDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnMoreLessFrequencies);
            this.Controls.Add(this.btnAddFrequency);
            this.Controls.Add(this.nudWidth);
            this.Controls.Add(this.cmbWidthType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnInvert);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnDeletePreset);
            this.Controls.Add(this.btnSavePreset);
            this.Controls.Add(this.cmbPreset);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucEqualizerDetails";
            this.Size = new System.Drawing.Size(571, 150);
            this.Load += new System.EventHandler(this.ucEqualizerDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
