/*
 * Runs the output-format dialog. It loads a per-user copy of output-format.xml into a static
 * XmlDocument and lists the encoders of the chosen format. From the chosen Encoder node's
 * attributes it fills the bitrate, sample-rate, channel, sample-format and quality lists, and on
 * the second tab it builds controls for encoder and muxer options parsed from the FFmpeg help
 * lines in fullhelp.txt. Selections are written back under the Encoder node as SavedValue elements
 * and, keyed by file extension, as SavedExtendedValue elements whenever the format or encoder
 * changes and on OK, and they are read back when that encoder is shown again. GetArgs joins
 * everything into an FFmpeg argument string in which "same as source" choices appear as bracketed
 * placeholders; OK replaces those with the source file's values, checks the string with
 * FFMpegTest, then writes the XML file and the Settings entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;

using com.softpcapps.download_software;
using SimpleMP3Cutter.Properties;

namespace SimpleMP3Cutter
{
    public partial class frmOutputFormat : CustomForm
    {
        /// <summary>
        /// Main form that owns this dialog. Its finfo supplies the source file's bitrate, sample
        /// rate, channels and sample format for the "Same as Source" rows and for the placeholder
        /// replacement in btnOK_Click, and its FirstJoinFile feeds btnFillInputValues_Click.
        /// </summary>
        public frmMain frmMainOwner;
        /// <summary>
        /// True once ShowEncoderParameters has built the option page for the current encoder and
        /// extension. Choosing another encoder or file extension clears it, and the next tab
        /// switch, GetChangedParametersArgs or FillChangedParametersArgs builds the page again.
        /// ShowEncoderParameters sets it before it calls FillChangedParametersArgs, which keeps
        /// that call from building the page a second time while it is being built.
        /// </summary>
        private bool added_encoders_parameters;

        /// <summary>
        /// Format node matched by FillEncoders; cmbEncoders_SelectedIndexChanged searches its
        /// Encoders/Encoder children. When no Format matches, it keeps the node from the previous
        /// call.
        /// </summary>
        public XmlNode noFormat;
        /// <summary>
        /// Encoder node for the current cmbEncoders text, or null when that name matches no node.
        /// Its SavedValues child holds everything this dialog stores, and each save and restore
        /// method returns early while it is null.
        /// </summary>
        public XmlNode noEncoder;
 
        #region LoadXML and Fill Encoders
        /// <summary>
        /// Static, so every instance of the dialog shares one document. The constructor reloads it
        /// from disk each time, and XmlDocument.Load replaces its previous content, so SavedValues
        /// changed in a session closed with Cancel are gone once the dialog is created again; only
        /// btnOK_Click writes the file.
        /// </summary>
        public static XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Static backing store for SelectedOutputFormatProperties, so the value outlives the
        /// dialog instance; null means the getter builds the defaults on its next read.
        /// </summary>
        public static OutputFormatProperties _SelectedOutputFormatProperties = null;
        /// <summary>
        /// The template output-format.xml beside the executable is needed only while the user copy
        /// does not exist; fullhelp.txt is read in full on every construction.
        /// </summary>
        public frmOutputFormat(frmMain frmmain_owner)
        {
            InitializeComponent();
            // Instance is static, so it refers to the most recently constructed dialog.
            Instance = this;

            frmMainOwner = frmmain_owner;

            // The user copy lives in the roaming application-data folder, in a subfolder named by
            // Module.ShortApplicationTitle.
            string destination_file_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Module.ShortApplicationTitle +"\\output-format.xml";
            // The template is copied only when the user copy is missing, so values saved by OK are
            // not replaced by the template on later starts.
            if (!File.Exists(destination_file_path))
            {
                if (!Directory.Exists(Path.GetDirectoryName(destination_file_path)))
                    Directory.CreateDirectory(Path.GetDirectoryName(destination_file_path));
                File.Copy(System.Windows.Forms.Application.StartupPath+"\\output-format.xml", destination_file_path, true);
            }
            doc.Load(destination_file_path);

          
            // Each help line becomes one entry of input, blank lines included:
            // ShowEncoderParameters treats an empty line as the end of a help section, so the
            // lines are kept exactly as read.
            using (StreamReader reader = new StreamReader(Application.StartupPath + "\\fullhelp.txt"))
            {
                string help_line = null;
                while ((help_line = reader.ReadLine()) != null)
                {
                    input.Add(help_line);
                }
            }
        }
        #endregion

        public OutputFormatProperties SelectedOutputFormatProperties
        {
            get
            {
                // Built on first read as MP3 through Libmp3lame at 192k, 48k sampling and 2
                // channels. Because the backing field is static, a value set through one instance
                // is what every later instance returns, and assigning null makes the next read
                // rebuild these defaults.
                if (_SelectedOutputFormatProperties == null)
                {
                    _SelectedOutputFormatProperties = new OutputFormatProperties();

                    _SelectedOutputFormatProperties.Format = "MP3 - MPEG Layer 3 Audio";
                    _SelectedOutputFormatProperties.Extension = "MP3";
                    _SelectedOutputFormatProperties.Encoder = "Libmp3lame";
                    _SelectedOutputFormatProperties.Bitrate = "192k";
                    _SelectedOutputFormatProperties.SamplingRate = "48k";
                    _SelectedOutputFormatProperties.Channels = "2";
                }
                return _SelectedOutputFormatProperties;
            }
            set
            {
                _SelectedOutputFormatProperties = value;
            }
        }
        /// <summary>
        /// Comma list of help-section prefixes from the current Encoder node's extra attribute.
        /// Empty means the encoder has no option page of its own; every caller of
        /// ShowEncoderParameters except the reset button checks it first.
        /// </summary>
        private string extra = "";
       /// <summary>
       /// Loads the encoders and file extensions for a format string such as "MP3 - MPEG Layer 3
       /// Audio". Only the text before the first " - " is compared, so the key here is "MP3"; a
       /// string with no " - " makes Substring throw, and the finally block still clears
       /// InFillEncoders.
       /// </summary>
       public void FillEncoders(string format)
        {
            try
            {
                // Stores the outgoing encoder's selections before the lists are replaced. This
                // call runs while InFillEncoders is still false, so it is the one save of the old
                // encoder in this method.
                SaveSelectedValues();
                // While set, SaveSelectedValues returns at once. Selecting the first file
                // extension below already changes cmbFileExtension.Text, and selecting the first
                // encoder raises cmbEncoders_SelectedIndexChanged while noEncoder still points at
                // the old encoder; a save at that moment would file the old encoder's option
                // values under the new extension.
                InFillEncoders     =     true;
                cmbEncoders.Text   =     "";

                cmbSelectFormat.Text   =     format;
                cmbSelectFormat.Invalidate();

                int i = format.IndexOf(" - ");
                string format_extension = format.Substring(0, i);
                
                cmbEncoders.Items.Clear();
                // The leading // makes XPath search the whole document, so calling it on
                // doc.FirstChild still finds every Format element wherever it sits.
                XmlNodeList formats = doc.FirstChild.SelectNodes("//Format");
                for (int f = 0; f < formats.Count; f++)
                {
                    string nformat_name          =     formats[f].Attributes.GetNamedItem("name").Value;
                    string nformat_extension     =     formats[f].Attributes.GetNamedItem("extension").Value;

                    int k = nformat_name.IndexOf(" - ");
                    string name_extension        =    nformat_name.Substring(0, k);
                    // Case-insensitive comparison of the prefixes, so a Format node named "mp3 -
                    // ..." matches the key "MP3". The first matching node wins because of the
                    // break below.
                    if (format_extension.ToLower() == name_extension.ToLower())
                    {
                        noFormat  =  formats[f];

                        XmlNodeList encoders = formats[f].SelectNodes("./Encoders/Encoder");
                        for (int e = 0; e < encoders.Count; e++)
                        {
                            string encoder_name = encoders[e].Attributes.GetNamedItem("name").Value;
                            cmbEncoders.Items.Add(encoder_name);
                        }
                        // The extension attribute is a comma list whose entries are trimmed and
                        // upper-cased, so "mp3, mp2" gives the rows MP3 and MP2. Selecting row 0
                        // raises cmbFileExtension_SelectedIndexChanged, which clears
                        // added_encoders_parameters.
                        string[] extensions = nformat_extension.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries);
                        cmbFileExtension.Items.Clear();
                        for (int f2 = 0; f2 < extensions.Length; f2++)
                        {
                            cmbFileExtension.Items.Add(extensions[f2].Trim().ToUpper());
                        }
                        if (cmbFileExtension.Items.Count > 0)
                            cmbFileExtension.SelectedIndex = 0;
                        break;
                    }
                }
                // Selecting the first encoder raises cmbEncoders_SelectedIndexChanged, which sets
                // noEncoder and fills the remaining lists. When the format has no encoders,
                // nothing is selected here.
                if (cmbEncoders.Items.Count > 0)
                    cmbEncoders.SelectedIndex = 0;
            }
            finally
            {
                // Cleared in finally so that a throw above, such as a format string without " - ",
                // does not leave SaveSelectedValues disabled for the rest of the session.
                InFillEncoders     =     false;
            }
        }

        /// <summary>
        /// Parallel to lstBps: the description at index i names the sample-format code at index i,
        /// for example "16-bit signed integer" and "s16". Both lists are filled in
        /// frmOutputFormat_Load.
        /// </summary>
        private List<string> lstBpsDesc = new List<string>();
        private List<string> lstBps     =     new List<string>();
        /// <summary>
        /// Fills cmbBitsPerSample from a comma list of codes, showing the description for each
        /// known code and the raw entry otherwise. Entries are not trimmed, so "s16, s32" gives a "
        /// s32" entry, which has no description and is listed as written.
        /// </summary>
        private void FillBpsDescComboBox(string sample_fmt)
        {
            string[] sample_formats = sample_fmt.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            cmbBitsPerSample.Items.Clear();

            for (int f = 0; f < sample_formats.Length; f++)
            {
                cmbBitsPerSample.Items.Add(GetBpsDescFromBps(sample_formats[f]));
            }
        }
        /// <summary>
        /// Returns the row whose code equals bps after trimming both, or -1. Each row's text is
        /// turned back into a code first, so a row that is no known description, such as the "Same
        /// as Source (...)" row, compares as its whole text; storing that row's text therefore
        /// finds the same row again.
        /// </summary>
        private int GetBpsComboIndexFromBps(string bps)
        {
            for (int f = 0; f < cmbBitsPerSample.Items.Count; f++)
            {
                if (GetBpsFromBpsDesc(cmbBitsPerSample.Items[f].ToString()).Trim() == bps.Trim())
                    return f;
            }
            return -1;
        }
        /// <summary>
        /// Maps a description to its code, e.g. "32-bit float planar" to "fltp". Text not found in
        /// lstBpsDesc comes back unchanged, which is how raw codes from a sample_fmt attribute and
        /// the "Same as Source" row pass through SaveSelectedValues.
        /// </summary>
        private string GetBpsFromBpsDesc(string bps_desc)
        {
            int index = lstBpsDesc.IndexOf(bps_desc);
            if (index < 0)
                return bps_desc;
            else
                return lstBps[index];
        }
        /// <summary>
        /// Inverse of GetBpsFromBpsDesc: "u8p" gives "8-bit unsigned integer planar", and an
        /// unknown code is returned as given.
        /// </summary>
        private string GetBpsDescFromBps(string bps)
        {
            int index     =     lstBps.IndexOf(bps);
            if (index < 0)
                return bps;
            else
                return lstBpsDesc[index];
        }

        /// <summary>
        /// Set from Settings in frmOutputFormat_Load; nothing in this class changes it afterwards.
        /// </summary>
        public string SelectedOutputFormat  =      "";
        /// <summary>
        /// Lines of fullhelp.txt, read once by the constructor and scanned from the start each time
        /// ShowEncoderParameters builds the option page.
        /// </summary>
        private List<string> input=new List<string>();
        /// <summary>
        /// The two sample-format tables are filled before FillEncoders, because selecting an
        /// encoder runs cmbEncoders_SelectedIndexChanged, which fills cmbBitsPerSample from them
        /// and looks up codes in them.
        /// </summary>
        private void frmOutputFormat_Load(object sender, EventArgs e)
        {
            lstBpsDesc.Add("8-bit unsigned integer");
            lstBpsDesc.Add("16-bit signed integer");
            lstBpsDesc.Add("32-bit signed integer");
            lstBpsDesc.Add("32-bit float");
            lstBpsDesc.Add("64-bit double");
            lstBpsDesc.Add("8-bit unsigned integer planar");
            lstBpsDesc.Add("16-bit signed integer planar");
            lstBpsDesc.Add("32-bit signed integer planar");
            lstBpsDesc.Add("32-bit float planar");
            lstBpsDesc.Add("64-bit double planar");

            lstBps.AddRange(new string[] { "u8", "s16", "s32", "flt", "dbl", "u8p", "s16p", "s32p", "fltp", "dblp" });

            // Loads the encoders of the stored format; the stored string must contain " - " for
            // the key lookup in FillEncoders.
            FillEncoders(Settings.Default.OutputFormat);

            SelectedOutputFormat = Settings.Default.OutputFormat;
            cmbSelectFormat.Text = Settings.Default.OutputFormat;
            // When the stored encoder name matches a row other than the one FillEncoders selected,
            // the ComboBox selects it and cmbEncoders_SelectedIndexChanged runs again: it first
            // stores the selections of the encoder FillEncoders picked, then loads the stored
            // encoder and its saved values.
            cmbEncoders.Text = Settings.Default.OutputEncoder;
            cmbFileExtension.Text = Settings.Default.OutputFileExtension;
            txtAdditionalFFMpegParameters.Text = Settings.Default.ArgumentsAdditional;
            // Shows the argument string kept by the last OK, placeholders included, until GetArgs
            // next regenerates it.
            txtArgs.Text = Settings.Default.Arguments;

            SetToolTips();

           
            // Restores this encoder's option values for the current extension; when any exist and
            // the encoder has an extra list, the option page is built now instead of on the first
            // visit of its tab.
            FillChangedParametersArgs();

        }

        /// <summary>
        /// Rebuilds the option page. encoder is a comma list of help-line prefixes, and the muxer
        /// prefixes come from the label attribute of the extension element named after extension,
        /// split on |. A help line starting with any prefix opens a section that runs to the next
        /// empty line, and each option line in it becomes labelled value controls. Each control
        /// goes into lstValueControls with an entry at the same index in parameters.
        /// </summary>
        private void ShowEncoderParameters(string encoder, string extension)
        {
            // The page's old controls are disposed, not only removed.
            Module.DisposeControls(fplEncoderParameters);
            fplEncoderParameters.Controls.Clear();
            lstValueControls.Clear();
            parameters.Clear();

            // Empty entries are dropped, so an empty encoder string leaves only the muxer prefixes
            // in play, which is the case when the reset button passes an empty extra.
            string[] encoders = encoder.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            // The extension is lower-cased and inserted into the XPath as given; with no matching
            // element the muxer list stays empty.
            XmlNode noext = doc.SelectSingleNode("//extension[@name='"+extension.ToLower()+"']");
            string muxers = "";
            if (noext != null)
                muxers  =  noext.Attributes.GetNamedItem("label").Value;
            string[] muxer_names = muxers.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
   
            // Set before any control exists, so the FillChangedParametersArgs call at the end of
            // this method sees the page as built and does not call back into this method.
            added_encoders_parameters = true;
            // Every heading, label and input created below uses label1's font size, so the
            // generated page matches the text size of the designer controls.
            float font_size = label1.Font.Size;

            List<Label> lstDescLabels = new List<Label>();
            List<Label> lstParameterLabels = new List<Label>();

            encoder                  =    encoder.ToLower();
            // Width of generated value ComboBoxes; TextBoxes for string options use 185.
            int combo_width = 285;
           
            // f is also advanced inside the section loop; when that loop exits, f rests on the
            // section's empty line, which the for increment then steps past.
            for (int f = 0; f < input.Count; f++)
            {
                string line = input[f];
                bool ok = false;
                for (int k = 0; k < encoders.Length; k++)
                {
                    // Prefix match, case-insensitive on both sides, against each encoder prefix
                    // and then each muxer prefix; a match of either kind opens a section.
                    if (line.ToLower().StartsWith(encoders[k].ToLower()))
                    {
                        ok = true;
                        break;
                    }
                }
                for (int m = 0; m < muxer_names.Length; m++)
                {
                    if (line.ToLower().StartsWith(muxer_names[m].ToLower()))
                    {
                        ok = true;
                        break;
                    }
                }
                if (ok)
                {
                    // Each section starts with a NiceLine 10 pixels narrower than the panel,
                    // followed by a heading.
                    NiceLine nl = new NiceLine();
                    nl.Width = fplEncoderParameters.Width - 10;
                    fplEncoderParameters.Controls.Add(nl);

                    // The heading is chosen from the header line's own words: "encoder" first,
                    // then "muxer", otherwise Extra Parameters.
                    if (line.ToLower().Contains("encoder"))
                    {
                        Label lead = new Label();
                        lead.Text = TranslateHelper.Translate("Encoder Parameters");
                        lead.Font = new Font(lead.Font.FontFamily, font_size, FontStyle.Regular);
                        lead.ForeColor = Color.DarkBlue;
                        lead.AutoSize = true;
                        lead.Height = lead.Font.Height;
                        fplEncoderParameters.Controls.Add(lead);
                    }
                    else if (line.ToLower().Contains("muxer"))
                    {
                        Label lmux = new Label();
                        lmux.Text = TranslateHelper.Translate("Muxer Parameters");
                        lmux.Font = new Font(lmux.Font.FontFamily, font_size, FontStyle.Regular);
                        lmux.AutoSize = true;
                        lmux.Height = lmux.Font.Height;
                        lmux.ForeColor = Color.DarkBlue;
                        fplEncoderParameters.Controls.Add(lmux);
                    }
                    else
                    {
                        Label lmux = new Label();
                        lmux.Text = TranslateHelper.Translate("Extra Parameters");
                        lmux.AutoSize       =    true;
                        lmux.Font = new Font(lmux.Font.FontFamily, font_size, FontStyle.Regular);
                        lmux.Height = lmux.Font.Height;
                        lmux.ForeColor = Color.DarkBlue;
                        fplEncoderParameters.Controls.Add(lmux);
                    }

                    Label blank_spacer = new Label();
                    blank_spacer.Text           =   " ";
                    blank_spacer.AutoSize       =   true;
                    // The flow breaks put the heading and the one-space spacer label on rows of
                    // their own; the spacer is taken out again when a checkbox option follows
                    // directly.
                    fplEncoderParameters.SetFlowBreak(fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1], true);
                    fplEncoderParameters.Controls.Add(blank_spacer);
                    fplEncoderParameters.SetFlowBreak(fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1], true);

                    // Runs until an exactly empty line or the end of input. It starts on the
                    // header line itself, which is tested against the option patterns like any
                    // other line. Whitespace-only lines do not end the section here, though they
                    // do end the value sub-loops below.
                    while (f < input.Count && input[f] != string.Empty)
                    {
                        line                               =    input[f];
                        // Each pattern reads an FFmpeg help option line: a dash and name, the type
                        // in angle brackets, a flags token, a description, then (from X to Y) and
                        // (default Z). For "  -p  <int>  E..A....  text (from 0 to 1) (default 0)"
                        // the groups are parameter "p", desc "text ", from "0 ", to "1" and def
                        // "0"; the trailing spaces come from the lazy groups. The string pattern
                        // needs a quoted default and no range, the flags pattern only a default.
                        Regex intValueRegex                =    new Regex(@"\-(?<parameter>.+?)\s+\<" + "int" + @"\>\s+[^\s]+\s+(?:(?<desc>.*?))\(from\s(?<from>.+?)to\s(?<to>.+?)\)\s\(default\s(?<def>.+?)\)");
                        Regex intValue64Regex              =    new Regex(@"\-(?<parameter>.+?)\s+\<" + "int64" + @"\>\s+[^\s]+\s+(?:(?<desc>.*?))\(from\s(?<from>.+?)to\s(?<to>.+?)\)\s\(default\s(?<def>.+?)\)");
                        Regex stringValueRegex             =    new Regex(@"\-(?<parameter>.+?)\s+\<" + "string" + @"\>\s+[^\s]+\s+(?:(?<desc>.*?))\(default\s" + "\"" + "(?<def>.+?)" + "\"" +"\\)");
                        Regex floatValueRegex              =    new Regex(@"\-(?<parameter>.+?)\s+\<" + @"float" + @"\>\s+[^\s]+\s+(?:(?<desc>.*?))\(from\s(?<from>.+?)to\s(?<to>.+?)\)\s\(default\s(?<def>.+?)\)");
                        Regex flagValueRegex               =    new Regex(@"\-(?<parameter>.+?)\s+\<" + "flags" + @"\>\s+[^\s]+\s+(?:(?<desc>.*?))\(default\s(?<def>.+?)\)");
                        Regex doubleValueRegex             =    new Regex(@"\-(?<parameter>.+?)\s+\<" + "double" + @"\>\s+[^\s]+\s+(?:(?<desc>.*?))\(from\s(?<from>.+?)to\s(?<to>.+?)\)\s\(default\s(?<def>.+?)\)");
                        // Tested first; "<int>" needs > right after int, so int64 lines match only
                        // the second pattern.
                        if (intValueRegex.IsMatch(line) || intValue64Regex.IsMatch(line))
                        {
                            Match intValueRegexMatch = null;
                            if (intValueRegex.IsMatch(line))
                                intValueRegexMatch = intValueRegex.Match(line);
                            else
                                intValueRegexMatch = intValue64Regex.Match(line);
                            string parameter = intValueRegexMatch.Groups["parameter"].Value;
                            string desc = intValueRegexMatch.Groups["desc"].Value;
                            string from = intValueRegexMatch.Groups["from"].Value;
                            string to = intValueRegexMatch.Groups["to"].Value;
                            string def = intValueRegexMatch.Groups["def"].Value;
                            // INT_MIN and I64_MIN lower bounds become int.MinValue; any other from
                            // goes through int.Parse, whose default style accepts the trailing
                            // space the pattern leaves.
                            int nfrom = int.MinValue;
                            if (!from.StartsWith("INT_MIN") && !from.StartsWith("I64_MIN"))
                                nfrom = int.Parse(from);

                            int start_nfrom = nfrom;

                            List<ComboBoxItemTextValue> lstIntCmbValues = new List<ComboBoxItemTextValue>();
                            EncoderMuxerParameter option = new EncoderMuxerParameter();
                            option.from = from;
                            option.to = to;
                            option.sdefault = def;
                            option.parameter = parameter;
                           
                            // The sub-loop below takes the indented named-value rows that follow
                            // an option. last_consumed_line records the last of them so the scan
                            // can step back to it, and f ends on the first row not taken.
                            int last_consumed_line = f;
                            f++;
                            // A row belongs to the option while it is non-blank after trimming and
                            // does not start with -, so the next option line or a blank line ends
                            // the sub-loop. Rows the comboRegex does not match are still consumed,
                            // without adding a value.
                            while (f < input.Count && input[f].Trim() != string.Empty && !input[f].Trim().StartsWith("-"))
                            {
                                line = input[f];
                                Regex comboRegex = new Regex(@"^\s+(?<cmb>.+)\s{2,}[^\s]+(?:\s+(?<desc>.+))*$");
                                if (comboRegex.IsMatch(line))
                                {
                                    Match comboRegexMatch = comboRegex.Match(line);
                                    string cmb = comboRegexMatch.Groups["cmb"].Value.Trim();
                                    string cmb_desc = comboRegexMatch.Groups["desc"].Value.Trim();
                                    ComboBoxItemTextValue cbv = new ComboBoxItemTextValue();
                                    cbv.Text = cmb + (cmb_desc == string.Empty ? "" : " - " + cmb_desc);
                                    // The value is the number after the name ("twoloop   1"),
                                    // the help's value column.
                                    cbv.Value = int.Parse(cmb.Substring(cmb.LastIndexOf(' ') + 1));
                                    lstIntCmbValues.Add(cbv);
                                    start_nfrom += 1;
                                }
                                last_consumed_line = f;
                                f++;
                            }
                            // int.TryParse writes 0 into ito when to is not an integer, such as
                            // INT_MAX, which already rules out the checkbox case below. idef stays
                            // -1 unless to parses and def then parses as well; a failing def is
                            // caught with ito already set.
                            int ito = -1;
                            int idef = -1;
                            try
                            {
                                if (int.TryParse(to, out ito))
                                {
                                    ito = int.Parse(to);
                                    idef = int.Parse(def);
                                }
                            }
                            catch { }
                            // An integer option with no named values and the range 0 to 1 becomes
                            // a CheckBox. With from "0 ", to "1" and default "1", nfrom is 0, ito
                            // 1 and idef 1, so the box starts checked.
                            if (lstIntCmbValues.Count == 0 && nfrom == 0 && ito == 1)
                            {
                                // Removes this section's one-space spacer while it is still the
                                // last control, so a checkbox directly under the heading does not
                                // sit below an empty row.
                                if (fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1] is Label && fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1].Text == " " && fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1].Width==blank_spacer.Width)
                                {
                                    fplEncoderParameters.Controls.RemoveAt(fplEncoderParameters.Controls.Count - 1);
                                }

                                CheckBox cb = new CheckBox();
                                cb.Font = new Font(cb.Font.FontFamily, font_size, FontStyle.Bold);
                                cb.Text = desc + " ( -" + parameter + " )";
                                cb.ThreeState = false;
                                cb.Checked = idef == 1;
                               
                                cb.AutoSize = true;
                                lstValueControls.Add(cb);
                                // Checkbox options have no separate labels, but null placeholders
                                // keep lstDescLabels and lstParameterLabels index-aligned with
                                // lstValueControls. The alignment pass below reads those lists
                                // only for non-checkbox controls, so the nulls are not
                                // dereferenced.
                                lstDescLabels.Add(null);
                                lstParameterLabels.Add(null);
                                option.valueType = EncoderMuxerParameter.valueTypeEnum.flagType;
                                parameters.Add(option);
                                fplEncoderParameters.Controls.Add(cb);
                                cb.Left = 0;
                                fplEncoderParameters.SetFlowBreak(fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1], true);
                                // continue skips the f++ at the bottom of the loop, because the
                                // sub-loop already left f on the first row it did not take. For an
                                // option on help line k followed directly by another option on
                                // line k+1, f is k+1 here and that option is parsed next; the else
                                // branch reaches the same line by resetting f to k and letting the
                                // f++ run.
                                continue;
                            }
                            else
                            {
                                // Description in bold, then " ( -name )" in regular text, then the
                                // value control, all in one flow row when they fit.
                                Label label_desc = new Label();
                                label_desc.Text = desc;
                                label_desc.AutoSize = true;
                                label_desc.Font = new Font(label_desc.Font.FontFamily, font_size, FontStyle.Bold);
                                fplEncoderParameters.Controls.Add(label_desc);

                                Label label_int_paramneter = new Label();
                                label_int_paramneter.Text =  " ( -" + parameter + " )";
                                label_int_paramneter.AutoSize = true;
                                label_int_paramneter.Font = new Font(label_int_paramneter.Font.FontFamily, font_size, FontStyle.Regular);
                                fplEncoderParameters.Controls.Add(label_int_paramneter);

                                lstDescLabels.Add(label_desc);
                                lstParameterLabels.Add(label_int_paramneter);
                               
                                // Named values become a ComboBox whose items carry the integer
                                // value; without them a NumericUpDown spans the printed range.
                                if (lstIntCmbValues.Count > 0)
                                {
                                    ComboBox cmbValues = new ComboBox();
                                    for (int m = 0; m < lstIntCmbValues.Count; m++)
                                    {
                                        cmbValues.Items.Add(lstIntCmbValues[m]);
                                        // The default row is the one whose value or name is the
                                        // default, which FFmpeg prints either way ("default
                                        // twoloop", "default -1").
                                        if (lstIntCmbValues[m].Value.ToString() == def || lstIntCmbValues[m].Text.StartsWith(def + " "))
                                            cmbValues.SelectedIndex = m;
                                        // intCmbValues receives the values in item order, so
                                        // GetChangedParametersArgs turns a SelectedIndex straight
                                        // into the value to emit.
                                        option.intCmbValues.Add(lstIntCmbValues[m].Value);
                                    }
                                    cmbValues.Width        =   combo_width;
                                    cmbValues.Font = new Font(cmbValues.Font.FontFamily, font_size, FontStyle.Regular);
                                    lstValueControls.Add(cmbValues);
                                    option.valueType = EncoderMuxerParameter.valueTypeEnum.intCmbType;
                                    fplEncoderParameters.Controls.Add(cmbValues);
                                }
                                else
                                {
                                    NumericUpDown nudint = new NumericUpDown();
                                    // The lower bound is nfrom, int.MinValue for INT_MIN or
                                    // I64_MIN; an INT_MAX or I64_MAX upper bound becomes
                                    // decimal.MaxValue, any other is parsed as int.
                                    nudint.Minimum = nfrom;
                                    if (to == "INT_MAX" || to == "I64_MAX")
                                        nudint.Maximum = decimal.MaxValue;
                                    else
                                        nudint.Maximum = int.Parse(to);
                                    nudint.Increment = 1;
                                    if (def == "INT_MAX" || def == "I64_MAX")
                                    {
                                        nudint.Value = decimal.MaxValue;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            nudint.Value = int.Parse(def);
                                        }
                                        catch
                                        {
                                            // A default that cannot be parsed as int, or lies out of
                                            // range, falls back to the maximum.
                                            nudint.Value = nudint.Maximum;
                                        }
                                    }
                                    lstValueControls.Add(nudint);
                                    option.valueType = EncoderMuxerParameter.valueTypeEnum.intType;
                                    fplEncoderParameters.Controls.Add(nudint);
                                }
                                // Added for both the ComboBox and the NumericUpDown case, right
                                // after their control went into lstValueControls, which keeps the
                                // two lists aligned.
                                parameters.Add(option);
                              
                                fplEncoderParameters.SetFlowBreak(fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1], true);
                                // Steps back to the last row taken, so the f++ at the bottom lands
                                // on the first row not yet parsed.
                                f = last_consumed_line;
                            }
                        }
                        else if (stringValueRegex.IsMatch(line))
                        {

                            // Only string options whose help shows a quoted default reach this
                            // branch. One printed without (default "...") matches none of the
                            // patterns and gets no control, and so does an empty quoted default,
                            // since def needs at least one character.
                            Match stringValueRegexMatch =stringValueRegex.Match(line);
                            string desc = stringValueRegexMatch.Groups["desc"].Value;
                            string parameter = stringValueRegexMatch.Groups["parameter"].Value;
                            string def = stringValueRegexMatch.Groups["def"].Value;

                             Label label_desc2 = new Label();
                            label_desc2.Text = desc;
                            label_desc2.AutoSize = true;
                            label_desc2.Font = new Font(label_desc2.Font.FontFamily, font_size, FontStyle.Bold);
                            fplEncoderParameters.Controls.Add(label_desc2);

                            Label label_string_parameter = new Label();
                            label_string_parameter.Text = " ( -" + parameter + " )";
                            label_string_parameter.AutoSize = true;
                            label_string_parameter.Font = new Font(label_string_parameter.Font.FontFamily, font_size, FontStyle.Regular);
                            fplEncoderParameters.Controls.Add(label_string_parameter);

                            lstDescLabels.Add(label_desc2);
                            lstParameterLabels.Add(label_string_parameter);
                           
                            EncoderMuxerParameter option = new EncoderMuxerParameter();
                            option.sdefault = def;
                            option.parameter = parameter;
                          
                            // The TextBox starts with the default, which also becomes its Tag at
                            // the end of the method, so the option is emitted only after the text
                            // is edited.
                            TextBox txt = new TextBox();
                            txt.Width = 185;
                            txt.Text = def;
                            lstValueControls.Add(txt);
                            fplEncoderParameters.Controls.Add(txt);
                            option.valueType = EncoderMuxerParameter.valueTypeEnum.stringType;
                            parameters.Add(option);
                             fplEncoderParameters.SetFlowBreak(fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1], true);
                        }
                        else if (floatValueRegex.IsMatch(line))
                        {
                            Match floatValueRegexMatch = floatValueRegex.Match(line);
                            string desc                =     floatValueRegexMatch.Groups["desc"].Value;
                            string parameter           =     floatValueRegexMatch.Groups["parameter"].Value;
                            string def                 =     floatValueRegexMatch.Groups["def"].Value;
                            string from                =     floatValueRegexMatch.Groups["from"].Value;
                            string to                  =     floatValueRegexMatch.Groups["to"].Value;
                            // Bounds and default go through FFMpegStringToDecimal, so FLT_MAX
                            // becomes decimal.MaxValue and -FLT_MAX decimal.MinValue; a blank part
                            // stays 0.
                            decimal dfrom              =     0;
                            decimal dto                =     0;
                            decimal ddefault           =     0;

                            if (from.Trim() != string.Empty)
                                dfrom = FFMpegStringToDecimal(from);
                            if (to.Trim() != string.Empty)
                                dto = FFMpegStringToDecimal(to);
                            if (def.Trim() != string.Empty)
                                ddefault = FFMpegStringToDecimal(def);

                            Label label_desc3 = new Label();
                            label_desc3.Text = desc;
                            label_desc3.AutoSize = true;
                            label_desc3.Font = new Font(label_desc3.Font.FontFamily, font_size, FontStyle.Bold);
                            fplEncoderParameters.Controls.Add(label_desc3);

                            Label label_float_parameter = new Label();
                            label_float_parameter.Text = " ( -" + parameter + " )";
                            label_float_parameter.AutoSize = true;
                            label_float_parameter.Font = new Font(label_float_parameter.Font.FontFamily, font_size, FontStyle.Regular);
                            fplEncoderParameters.Controls.Add(label_float_parameter);

                            lstDescLabels.Add(label_desc3);
                            lstParameterLabels.Add(label_float_parameter);

                          
                            EncoderMuxerParameter option = new EncoderMuxerParameter();
                            option.sdefault = def;
                            option.from = from;
                            option.to = to;
                            option.parameter = parameter;
                           
                            // With from -1, to 1 and default 0.5 the control spans -1 to 1 and
                            // starts at 0.5; with a blank default it starts at the minimum.
                            NumericUpDown nudf = new NumericUpDown();
                            nudf.Minimum = dfrom;
                            nudf.Maximum = dto;
                            if (def.Trim() != string.Empty)
                                nudf.Value = ddefault;
                            else
                                nudf.Value = nudf.Minimum;
                            // The arrows step by 0.1, and six decimal places are shown.
                            nudf.Increment = 0.1M;
                            nudf.DecimalPlaces = 6;
                            lstValueControls.Add(nudf);
                            option.valueType = EncoderMuxerParameter.valueTypeEnum.floatType;
                            parameters.Add(option);
                            fplEncoderParameters.Controls.Add(nudf);
                            fplEncoderParameters.SetFlowBreak(fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1], true);
                        }
                        else if (doubleValueRegex.IsMatch(line))
                        {
                            Match doubleValueRegexMatch = doubleValueRegex.Match(line);
                            string desc                =     doubleValueRegexMatch.Groups["desc"].Value;
                            string parameter           =     doubleValueRegexMatch.Groups["parameter"].Value;
                            string def                 =     doubleValueRegexMatch.Groups["def"].Value;
                            string from                =     doubleValueRegexMatch.Groups["from"].Value;
                            string to                  =     doubleValueRegexMatch.Groups["to"].Value;
                            decimal dfrom              =     0;
                            decimal dto                =     0;
                            decimal ddefault           =     0;

                            if (from.Trim() != string.Empty)
                                dfrom = FFMpegStringToDecimal(from);
                            if (to.Trim() != string.Empty)
                                dto = FFMpegStringToDecimal(to);
                            if (def.Trim() != string.Empty)
                                ddefault = FFMpegStringToDecimal(def);


                          
                            Label label_desc3 = new Label();
                            label_desc3.Text = desc;
                            label_desc3.AutoSize = true;
                            label_desc3.Font = new Font(label_desc3.Font.FontFamily, font_size, FontStyle.Bold);
                            fplEncoderParameters.Controls.Add(label_desc3);

                            Label label_float_parameter = new Label();
                            label_float_parameter.Text = " ( -" + parameter + " )";
                            label_float_parameter.AutoSize = true;
                            label_float_parameter.Font = new Font(label_float_parameter.Font.FontFamily, font_size, FontStyle.Regular);
                            fplEncoderParameters.Controls.Add(label_float_parameter);

                            lstDescLabels.Add(label_desc3);
                            lstParameterLabels.Add(label_float_parameter);

                           
                            EncoderMuxerParameter option = new EncoderMuxerParameter();
                            option.sdefault = def;
                            option.from = from;
                            option.to = to;
                            option.parameter = parameter;
                           
                            // Same handling as the float branch; only the valueType differs.
                            NumericUpDown nudbl = new NumericUpDown();
                            nudbl.Minimum = dfrom;
                            nudbl.Maximum = dto ;
                            if (def.Trim() != string.Empty)
                                nudbl.Value = ddefault;
                            else
                                nudbl.Value = nudbl.Minimum;
                            nudbl.Increment = 0.1M;
                            nudbl.DecimalPlaces = 6;
                            lstValueControls.Add(nudbl);
                            option.valueType = EncoderMuxerParameter.valueTypeEnum.doubleType;
                            parameters.Add(option);
                            fplEncoderParameters.Controls.Add(nudbl);
                            fplEncoderParameters.SetFlowBreak(fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1], true);
                        }
                        else if (flagValueRegex.IsMatch(line))
                        {
                            // A flags option gets its two labels and then one three-state CheckBox
                            // per named flag row. The option line itself adds no value control, so
                            // a flags option without rows shows labels only.
                            Match flagValueRegexMatch = flagValueRegex.Match(line);
                            string desc = flagValueRegexMatch.Groups["desc"].Value;
                            string parameter = flagValueRegexMatch.Groups["parameter"].Value;
                            string def = flagValueRegexMatch.Groups["def"].Value;

                            Label label_desc = new Label();
                            label_desc.Text = desc;
                            label_desc.AutoSize = true;
                            label_desc.Font = new Font(label_desc.Font.FontFamily, font_size, FontStyle.Bold);
                            fplEncoderParameters.Controls.Add(label_desc);

                            Label label_parameter = new Label();
                            label_parameter.Text = " ( -" + parameter + " )";
                            label_parameter.AutoSize = true;
                            label_parameter.Font = new Font(label_parameter.Font.FontFamily, font_size, FontStyle.Regular);
                            fplEncoderParameters.Controls.Add(label_parameter);

                           
                            // This first entry serves only as a template: it is not added to
                            // parameters, and each matched row below creates its own entry with
                            // the same name.
                            EncoderMuxerParameter option = new EncoderMuxerParameter();
                            option.sdefault = def;
                            option.parameter = parameter;
                            option.valueType = EncoderMuxerParameter.valueTypeEnum.FFMpegFlagType;

                            fplEncoderParameters.SetFlowBreak(fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1], true);
                            
                            int last_consumed_line     =    f;
                             f++;
                            // Same row rule as the integer sub-loop: it stops at a blank row or
                            // the next line starting with -.
                            while (f < input.Count && input[f].Trim() != string.Empty && !input[f].Trim().StartsWith("-"))
                            {
                                line = input[f];
                                Regex comboRegex = new Regex(@"^\s+(?<cmb>.+)\s{2,}[^\s]+(?:\s+(?<desc>.+))*$");
                                
                                if (comboRegex.IsMatch(line))
                                {
                                     // Each row is its own entry, sharing parameter and default
                                     // with its siblings and differing in flagParameter. The
                                     // entries of one option are therefore consecutive in
                                     // parameters, which GetChangedParametersArgs uses to join
                                     // them into one argument.
                                     option = new EncoderMuxerParameter();
                                    option.sdefault = def;
                                    option.parameter = parameter;
                                    option.valueType = EncoderMuxerParameter.valueTypeEnum.FFMpegFlagType;

                                    Match comboRegexMatch = comboRegex.Match(line);
                                    string cmb = comboRegexMatch.Groups["cmb"].Value.Trim();
                                    string cmb_desc = comboRegexMatch.Groups["desc"].Value.Trim();
                                    CheckBox flag_value_box = new CheckBox();
                                    flag_value_box.Text = cmb + (cmb_desc.Trim() == string.Empty ? "" : " - " + cmb_desc);
                                    // Indeterminate leaves the flag alone, Checked adds it and
                                    // Unchecked removes it. The Tag baseline is Indeterminate, so
                                    // any definite state counts as a change.
                                    flag_value_box.ThreeState = true;
                                    flag_value_box.CheckState = CheckState.Indeterminate;
                                    flag_value_box.AutoSize = true;
                                    flag_value_box.Font = new Font(label_parameter.Font.FontFamily, font_size, FontStyle.Regular);
                                    fplEncoderParameters.Controls.Add(flag_value_box);
                                    lstValueControls.Add(flag_value_box);
                                    lstDescLabels.Add(label_desc);
                                    lstParameterLabels.Add(label_parameter);
                                    // The row's cmb capture names the flag written after + or -.
                                    option.flagParameter = cmb;
                                    parameters.Add(option);
                                    fplEncoderParameters.SetFlowBreak(fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1], true);
                                }
                                last_consumed_line = f;
                               f++;
                            }
                            // Ends the option with a flow break even when no row matched, so the
                            // next option starts on a new row.
                            fplEncoderParameters.SetFlowBreak(fplEncoderParameters.Controls[fplEncoderParameters.Controls.Count - 1], true);
                            
                            // This has the same step-back rule as the int branch: f goes back to the
                            // last consumed line, and the f++ below moves past it.
                            f     =     last_consumed_line;
                        }
                        f++;
                    }
                }
            }


            //fix for int maximum widths so they can be written one after another
            int max_width = -1;
            // The right-most left edge among non-checkbox value controls becomes the column at
            // which all of them are lined up. The Left values come from the panel's flow layout of
            // the controls added so far.
            for (int s = 0; s < lstValueControls.Count; s++)
            {
                if (!(lstValueControls[s] is CheckBox))
                {
                    if (lstValueControls[s].Left > max_width)
                        max_width = lstValueControls[s].Left;
                }
            }
           
            for (int s = 0; s < lstValueControls.Count; s++)
            {
                if (!(lstValueControls[s] is CheckBox))
                {
                    // When the parameter label shares a row with its description (its Left is not
                    // the 3-pixel default margin of a row start) and ends short of the column, it
                    // is widened to reach it, which pushes the value control over. With the column
                    // at 400 and the label at 250, the label gets width 150.
                    if (max_width - lstParameterLabels[s].Left > 0 && lstParameterLabels[s].Left != 3)
                    {
                        lstParameterLabels[s].AutoSize = false;
                        lstParameterLabels[s].Width = max_width - lstParameterLabels[s].Left;
                    }
                    else
                    {
                        // Otherwise, when the value control wrapped below its description, the
                        // parameter label gets a flow break and an empty label max_width-3 pixels
                        // wide is placed just before the value control, indenting it to the column
                        // on a row of its own.
                        if (lstValueControls[s].Top != lstDescLabels[s].Top)
                        {
                            fplEncoderParameters.SetFlowBreak(lstParameterLabels[s], true);
                            Label indent_spacer = new Label();
                            indent_spacer.AutoSize = false;
                            indent_spacer.Width = max_width-3;
                            int index = fplEncoderParameters.Controls.IndexOf(lstValueControls[s]);
                            fplEncoderParameters.Controls.Add(indent_spacer);
                            fplEncoderParameters.Controls.SetChildIndex(indent_spacer, index);
                         }
                    }
                }
                // All four events feed txtParameterDesc, so focusing or hovering over any value
                // control shows its parameter's name, range and default.
                lstValueControls[s].Enter += new EventHandler(frmOutputFormat_Enter);
                lstValueControls[s].Leave += new EventHandler(frmOutputFormat_Leave);
                lstValueControls[s].MouseEnter += new EventHandler(frmOutputFormat_Enter);
                lstValueControls[s].MouseLeave += new EventHandler(frmOutputFormat_Leave);
            }

            //saving initial values

            for (int s = 0; s < lstValueControls.Count; s++)
            {
                // Each control's starting value, the help default, is kept in its Tag as the
                // baseline. GetChangedParametersArgs and SaveChangedParametersArgs act only on
                // controls whose value differs from it, so this must run before
                // FillChangedParametersArgs restores stored values, which then count as changes.
                if (lstValueControls[s] is CheckBox)
                {
                   
                    lstValueControls[s].Tag = ((CheckBox)lstValueControls[s]).CheckState;
                }
                else if (lstValueControls[s] is ComboBox)
                {
                    lstValueControls[s].Tag = ((ComboBox)lstValueControls[s]).SelectedIndex;
                }
                else if (lstValueControls[s] is NumericUpDown)
                {
                    lstValueControls[s].Tag = ((NumericUpDown)lstValueControls[s]).Value;
                }
                else if (lstValueControls[s] is TextBox)
                {
                    lstValueControls[s].Tag = ((TextBox)lstValueControls[s]).Text;
                }
            }


            // Applies the stored values for this encoder and extension over the help defaults.
            FillChangedParametersArgs();
        }
        /// <summary>
        /// Builds the argument string in a fixed order: bitrate or VBR quality, sample rate,
        /// channels, sample format, the encoder's parameters attribute, changed option-page values,
        /// then the additional parameters box. Every part starts with a space, so the result starts
        /// with one and can hold double spaces. "Same as Source" rows become bracketed
        /// placeholders, which btnOK_Click replaces in its test copy.
        /// </summary>
        public string GetArgs()
        {
            string ret = "";

            // CBR with bitrate text emits -b:a; otherwise VBR emits -q:a with nudQuality's value,
            // commas turned into dots for locales that write decimals with a comma. With CBR
            // checked but no bitrate text, VBR is unchecked and neither is emitted.
            if (chkCBR.Checked && cmbBitRate.Text.Trim() != string.Empty)
            {
                if(cmbBitRate.Text.StartsWith(TranslateHelper.Translate("Same as Source")))
                    ret += " -b:a [SAME_BITRATE_AS_SOURCE]";
                else
                ret += " -b:a " + cmbBitRate.Text;
            }
            else if (chkVBR.Checked)
                ret += " -q:a " + nudQuality.Value.ToString().Replace(",",".");
            
            // "44100 Hz" gives -ar 44100; text without Hz is passed trimmed.
            if (cmbSampleRate.Text.Trim() != string.Empty)
            {
                    if(cmbSampleRate.Text.StartsWith(TranslateHelper.Translate("Same as Source")))
                        ret += " -ar [SAME_SAMPLE_RATE_AS_SOURCE]";
                    else
                    ret += " -ar " + cmbSampleRate.Text.Trim().Replace("Hz", "");
            }
            // Any text containing stereo gives -ac 2 and mono gives -ac 1, so "2 (Stereo)" and "1
            // (Mono)" turn into counts; other text, e.g. "6", is passed as is. The "Same as
            // Source" test comes first, ahead of those word tests.
            if (cmbChannels.Text.Trim() != string.Empty)
            {
                //Same as Channels Source
                if(cmbChannels.Text.StartsWith(TranslateHelper.Translate("Same as Source")))
                    ret+=" -ac [SAME_CHANNELS_AS_SOURCE]";
                else
                if(cmbChannels.Text.Trim().ToLower().Contains("stereo"))
                    ret += " -ac 2";
                else
                    if (cmbChannels.Text.Trim().ToLower().Contains("mono"))
                    ret += " -ac 1";
                    else
                        ret += " -ac " + cmbChannels.Text.Trim();
            }
            // sample_fmt is left out only when no row is selected. Any row, including "Same as
            // Source", emits -sample_fmt.
            if (cmbBitsPerSample.SelectedIndex != -1)
            {
                if(cmbBitsPerSample.Text.StartsWith(TranslateHelper.Translate("Same as Source")))
                    ret+=" -sample_fmt [SAME_BITS_PER_SAMPLE_AS_SOURCE]";
                else
                ret += " -sample_fmt " + GetBpsFromBpsDesc(cmbBitsPerSample.Text);
            }

            // EncoderParameters is the Encoder node's parameters attribute, set when the encoder
            // is chosen.
            ret += " " + EncoderParameters;

            // Empty unless an option-page value differs from its help default; this call can build
            // the page as a side effect.
            ret += " " + GetChangedParametersArgs();

            ret += " " + txtAdditionalFFMpegParameters.Text;
           
            return ret;
        }
        /// <summary>
        /// Turns each option-page control whose value differs from its Tag into "-name value" text.
        /// When the encoder has a SavedValues element and the page is not built, the page is built
        /// first if extra is set, whether or not values exist for this extension, so stored options
        /// reach the arguments without a visit to the tab. Without SavedValues and without a built
        /// page it returns an empty string.
        /// </summary>
        private string GetChangedParametersArgs()
        {
            string ext = cmbFileExtension.Text.Trim().ToLower();

            if (noEncoder == null)
                return "";


            XmlNode savedvalues = noEncoder.SelectSingleNode("./SavedValues");

            // Values changed on a page already built count even before the encoder has any
            // SavedValues.
            if (savedvalues != null || added_encoders_parameters)
            {
                {
                    if (savedvalues != null && savedvalues.SelectNodes("./SavedExtendedValue[@fileext='"+ext+"']") != null)
                    {
                        if (!added_encoders_parameters)
                        {
                            //showing encoder parameters so they can be written to args              
                            if (extra != string.Empty)
                            {
                                ShowEncoderParameters(extra, cmbFileExtension.Text.Trim().ToLower());
                            }
                        }
                    }
                }


                string args = "";
                for (int f = 0; f < lstValueControls.Count; f++)
                {
                    if (lstValueControls[f] is CheckBox)
                    {
                        if ((CheckState)lstValueControls[f].Tag != ((CheckBox)lstValueControls[f]).CheckState)
                        {
                            if (parameters[f].valueType == EncoderMuxerParameter.valueTypeEnum.FFMpegFlagType)
                            {
                                // In a flags group the first changed row opens "-name", then each
                                // changed row adds +flag or -flag with no space between, and an
                                // Indeterminate row adds nothing. Rows a Checked and b Unchecked
                                // under option p give "-p +a-b ".
                                if (((CheckBox)lstValueControls[f]).CheckState == CheckState.Checked)
                                {
                                    args += "-" + parameters[f].parameter + " +" + parameters[f].flagParameter;
                                }
                                else if (((CheckBox)lstValueControls[f]).CheckState == CheckState.Unchecked)
                                {
                                    args += "-" + parameters[f].parameter + " -" + parameters[f].flagParameter;
                                }

                                // jk walks the following entries while they carry the same
                                // parameter name, and f jumps to the last of them, so the group is
                                // written once.
                                int jf = f;
                                for (int jk = f + 1; jk < lstValueControls.Count; jk++)
                                {
                                    if (parameters[jk].parameter != parameters[f].parameter)
                                        break;
                                    if ((CheckState)lstValueControls[jk].Tag != ((CheckBox)lstValueControls[jk]).CheckState)
                                    {
                                        if (((CheckBox)lstValueControls[jk]).CheckState == CheckState.Checked)
                                        {
                                            args += "+" + parameters[jk].flagParameter;
                                        }
                                        else if (((CheckBox)lstValueControls[jk]).CheckState == CheckState.Unchecked)
                                        {
                                            args += "-" + parameters[jk].flagParameter;
                                        }
                                    }
                                    jf = jk;
                                }
                                args += " ";
                                f = jf;
                            }
                            else
                            {
                                // Plain integer checkboxes emit 1 or 0.
                                args += "-" + parameters[f].parameter + " " + (((CheckBox)lstValueControls[f]).Checked ? "1" : "0");
                                args += " ";
                            }
                        }
                    }
                    else if (lstValueControls[f] is ComboBox)
                    {
                        // Tag holds the SelectedIndex from build time, -1 when no row matched the
                        // default; a combo still at -1 emits nothing.
                        if ((int)lstValueControls[f].Tag != ((ComboBox)lstValueControls[f]).SelectedIndex)
                        {
                            // SelectedIndex indexes intCmbValues, which holds the items' values in
                            // the same order.
                            args += "-" + parameters[f].parameter + " " + parameters[f].intCmbValues[((ComboBox)lstValueControls[f]).SelectedIndex].ToString();
                            args += " ";
                        }
                    }
                    else if (lstValueControls[f] is NumericUpDown)
                    {
                        if ((decimal)lstValueControls[f].Tag != ((NumericUpDown)lstValueControls[f]).Value)
                        {
                            // Invariant culture keeps a dot as the decimal separator whatever the
                            // user's locale.
                            args += "-" + parameters[f].parameter + " " + ((NumericUpDown)lstValueControls[f]).Value.ToString(CultureInfo.InvariantCulture);
                            args += " ";
                        }
                    }
                    else if (lstValueControls[f] is TextBox)
                    {
                        // The text is appended as typed, without quoting.
                        if ((string)lstValueControls[f].Tag != ((TextBox)lstValueControls[f]).Text)
                        {
                            args += "-" + parameters[f].parameter + " " + ((TextBox)lstValueControls[f]).Text;
                            args += " ";
                        }
                    }
                }
                return args;
            }
            else
                return "";

        }
       

        /// <summary>
        /// Set by FillEncoders while it repopulates the lists; SaveSelectedValues returns
        /// immediately while it is true.
        /// </summary>
        private bool InFillEncoders = false;

        /// <summary>
        /// Replaces this extension's SavedExtendedValue children with one element per option-page
        /// control whose value differs from its Tag. Each element records the parameter name, a
        /// type, the extension, the control's index in lstValueControls and the value. Restoring
        /// goes by index, so stored values line up only while fullhelp.txt and the prefixes produce
        /// the same control order.
        /// </summary>
        private void SaveChangedParametersArgs(XmlNode savedValues)
        {
            string ext = cmbFileExtension.Text.Trim().ToLower();

            // An encoder whose page was not built since it was chosen has no controls to read,
            // so its stored values stay.
            if (lstValueControls.Count == 0)
                return;

            // The old entries for this extension are removed first, so options set back to their
            // default drop out of the file; entries of other extensions are left alone.
            XmlNodeList savedValueExtendedNodes = savedValues.SelectNodes(".//SavedExtendedValue[@fileext='" + ext+"']");
            if (savedValueExtendedNodes != null)
            {
                foreach (XmlNode n in savedValueExtendedNodes)
                {
                    savedValues.RemoveChild(n);
                }
            }

            for (int f = 0; f < lstValueControls.Count; f++)
            {
                if (lstValueControls[f] is CheckBox)
                {
                    if ((CheckState)lstValueControls[f].Tag != ((CheckBox)lstValueControls[f]).CheckState)
                    {
                        if (parameters[f].valueType == EncoderMuxerParameter.valueTypeEnum.FFMpegFlagType)
                        {
                            if (((CheckBox)lstValueControls[f]).CheckState == CheckState.Checked)
                            {
                                XmlElement ele = doc.CreateElement("SavedExtendedValue");
                                XmlAttribute paramname = doc.CreateAttribute("name");
                                paramname.Value = parameters[f].parameter;
                                ele.Attributes.Append(paramname);
                                paramname = doc.CreateAttribute("fileext");
                                paramname.Value = ext;
                                ele.Attributes.Append(paramname);
                                paramname = doc.CreateAttribute("type");
                                paramname.Value = "FFMPEGFlag";
                                ele.Attributes.Append(paramname);
                                paramname = doc.CreateAttribute("index");
                                // index is the position in lstValueControls that
                                // FillChangedParametersArgs looks up and casts back according to
                                // the type attribute.
                                paramname.Value = f.ToString();
                                ele.Attributes.Append(paramname);
                                ele.InnerText = "+";
                                savedValues.AppendChild(ele);
                            }
                            else if (((CheckBox)lstValueControls[f]).CheckState == CheckState.Unchecked)
                            {
                                XmlElement ele = doc.CreateElement("SavedExtendedValue");
                                XmlAttribute paramname = doc.CreateAttribute("name");
                                paramname.Value = parameters[f].parameter;
                                ele.Attributes.Append(paramname);
                                paramname = doc.CreateAttribute("type");
                                paramname.Value = "FFMPEGFlag";
                                ele.Attributes.Append(paramname);
                                paramname = doc.CreateAttribute("fileext");
                                paramname.Value = ext;
                                ele.Attributes.Append(paramname);
                                paramname = doc.CreateAttribute("index");
                                paramname.Value = f.ToString();
                                ele.Attributes.Append(paramname);
                                ele.InnerText = "-";
                                savedValues.AppendChild(ele);

                            }
                        }
                        else
                        {
                            //normal flag
                            XmlElement ele = doc.CreateElement("SavedExtendedValue");
                            XmlAttribute paramname = doc.CreateAttribute("name");
                            paramname.Value = parameters[f].parameter;
                            ele.Attributes.Append(paramname);
                            paramname = doc.CreateAttribute("type");
                            paramname.Value = "Flag";
                            ele.Attributes.Append(paramname);
                            paramname = doc.CreateAttribute("fileext");
                            paramname.Value = ext;
                            ele.Attributes.Append(paramname);
                            paramname = doc.CreateAttribute("index");
                            paramname.Value = f.ToString();
                            ele.Attributes.Append(paramname);
                            // bool.ToString gives "True" or "False", and FillChangedParametersArgs
                            // compares against bool.TrueString.
                            ele.InnerText = ((CheckBox)lstValueControls[f]).Checked.ToString();
                            savedValues.AppendChild(ele);
                        }
                    }
                }
                else if (lstValueControls[f] is ComboBox)
                {
                    if ((int)lstValueControls[f].Tag != ((ComboBox)lstValueControls[f]).SelectedIndex)
                    {
                        XmlElement ele = doc.CreateElement("SavedExtendedValue");
                        XmlAttribute paramname = doc.CreateAttribute("name");
                        paramname.Value = parameters[f].parameter;
                        ele.Attributes.Append(paramname);
                        paramname = doc.CreateAttribute("type");
                        paramname.Value = "ComboBox";
                        ele.Attributes.Append(paramname);
                        paramname = doc.CreateAttribute("fileext");
                        paramname.Value = ext;
                        ele.Attributes.Append(paramname);
                        paramname = doc.CreateAttribute("index");
                        paramname.Value = f.ToString();
                        ele.Attributes.Append(paramname);
                        ele.InnerText = ((ComboBox)lstValueControls[f]).SelectedIndex.ToString();
                        savedValues.AppendChild(ele);
                    }
                }
                else if (lstValueControls[f] is NumericUpDown)
                {
                    if ((decimal)lstValueControls[f].Tag != ((NumericUpDown)lstValueControls[f]).Value)
                    {
                        XmlElement ele = doc.CreateElement("SavedExtendedValue");
                        XmlAttribute paramname = doc.CreateAttribute("name");
                        paramname.Value = parameters[f].parameter;
                        ele.Attributes.Append(paramname);
                        paramname = doc.CreateAttribute("type");
                        paramname.Value = "NumericUpDown";
                        ele.Attributes.Append(paramname);
                        paramname = doc.CreateAttribute("fileext");
                        paramname.Value = ext;
                        ele.Attributes.Append(paramname);
                        paramname = doc.CreateAttribute("index");
                        paramname.Value = f.ToString();
                        ele.Attributes.Append(paramname);
                        // Stored with the current culture's formatting and commas turned into
                        // dots; FillChangedParametersArgs parses it back as en-US.
                        ele.InnerText = ((NumericUpDown)lstValueControls[f]).Value.ToString().Replace(",", ".");
                        savedValues.AppendChild(ele);
                    }
                }
                else if (lstValueControls[f] is TextBox)
                {
                    if ((string)lstValueControls[f].Tag != ((TextBox)lstValueControls[f]).Text)
                    {
                        XmlElement ele = doc.CreateElement("SavedExtendedValue");
                        XmlAttribute paramname = doc.CreateAttribute("name");
                        paramname.Value = parameters[f].parameter;
                        ele.Attributes.Append(paramname);
                        paramname = doc.CreateAttribute("type");
                        paramname.Value = "TextBox";
                        ele.Attributes.Append(paramname);
                        paramname = doc.CreateAttribute("fileext");
                        paramname.Value = ext;
                        ele.Attributes.Append(paramname);
                        paramname = doc.CreateAttribute("index");
                        paramname.Value = f.ToString();
                        ele.Attributes.Append(paramname);
                        ele.InnerText = ((TextBox)lstValueControls[f]).Text;
                        savedValues.AppendChild(ele);
                    }
                }
            }
        }
        /// <summary>
        /// Copies this encoder's SavedExtendedValue entries for the current extension back onto the
        /// option page. With entries present and the page not built, it builds the page first; that
        /// build already runs this method once from its end, so the loop here sets the same values
        /// a second time.
        /// </summary>
        private void FillChangedParametersArgs()
        {
            string ext = cmbFileExtension.Text.Trim().ToLower();

            if (noEncoder == null)
                return;

            XmlNode savedvalues = noEncoder.SelectSingleNode("./SavedValues");

            if (savedvalues != null)
            {
                {
                    XmlNodeList savedValueExtended = savedvalues.SelectNodes("./SavedExtendedValue[@fileext='"+ext+"']");
                    // No entries for this extension: nothing is built or changed, and the page
                    // waits for its tab.
                    if (savedValueExtended == null || savedValueExtended.Count == 0)
                        return;
                    if (!added_encoders_parameters)
                    {
                        //showing encoder parameters so they can be written to args              
                        if (extra != string.Empty)
                        {
                            try
                            {
                                // The wait cursor covers the help scan; the finally resets the
                                // form's cursor even if building throws.
                                Cursor = Cursors.WaitCursor;
                                ShowEncoderParameters(extra, cmbFileExtension.Text.Trim().ToLower());
                            }
                            finally
                            {
                                Cursor = null;
                            }
                        }
                    }

                    for (int f = 0; f < savedValueExtended.Count; f++)
                    {
                        // index picks the control and type the cast: FFMPEGFlag "+" checks the box
                        // and anything else unchecks it, Flag compares with bool.TrueString,
                        // ComboBox restores the selected index, NumericUpDown parses en-US after
                        // commas become dots, and TextBox restores the text.
                        int index = int.Parse(savedValueExtended[f].Attributes.GetNamedItem("index").Value);
                        if (savedValueExtended[f].Attributes.GetNamedItem("type").Value == "FFMPEGFlag")
                        {
                            ((CheckBox)lstValueControls[index]).Checked = (savedValueExtended[f].InnerText == "+");
                        }
                        else if (savedValueExtended[f].Attributes.GetNamedItem("type").Value == "Flag")
                        {
                            ((CheckBox)lstValueControls[index]).Checked = (savedValueExtended[f].InnerText == bool.TrueString);
                        }
                        else if (savedValueExtended[f].Attributes.GetNamedItem("type").Value == "ComboBox")
                        {
                            ((ComboBox)lstValueControls[index]).SelectedIndex = int.Parse(savedValueExtended[f].InnerText);
                        }
                        else if (savedValueExtended[f].Attributes.GetNamedItem("type").Value == "NumericUpDown")
                        {
                            ((NumericUpDown)lstValueControls[index]).Value = decimal.Parse(savedValueExtended[f].InnerText.Replace(",", "."),new System.Globalization.CultureInfo("en-US") );
                        }
                        else if (savedValueExtended[f].Attributes.GetNamedItem("type").Value == "TextBox")
                        {
                            ((TextBox)lstValueControls[index]).Text = savedValueExtended[f].InnerText;
                        }
                    }
                }
            }
        }

        #region ValueGeneration
        /// <summary>
        /// Editable controls of the option page in creation order; each Tag holds the help default
        /// recorded at the end of ShowEncoderParameters.
        /// </summary>
        private List<Control> lstValueControls = new List<Control>();
        /// <summary>
        /// Description of the lstValueControls entry at the same index: name, range, default, value
        /// type and, for flag rows, the flag name.
        /// </summary>
        public List<EncoderMuxerParameter> parameters = new List<EncoderMuxerParameter>();
        private FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
        #endregion




        /// <summary>
        /// Wired to Leave and MouseLeave of each generated value control, not to the form; it
        /// blanks the description box.
        /// </summary>
        private void frmOutputFormat_Leave(object sender, EventArgs e)
        {
            txtParameterDesc.Text = "";
        }

        /// <summary>
        /// Wired to Enter and MouseEnter of the generated value controls; the sender's index in
        /// lstValueControls picks its parameters entry. For option p with from "0 ", to "1" and
        /// default "0" the untranslated text reads "Parameter : p - From : 0  To : 1 - Default :
        /// 0". String and flag entries never have from and to assigned in ShowEncoderParameters.
        /// </summary>
        private void frmOutputFormat_Enter(object sender, EventArgs e)
        {
            Control c = (Control)sender;
            int index = lstValueControls.IndexOf(c);
            txtParameterDesc.Text = TranslateHelper.Translate("Parameter") + " : " + parameters[index].parameter + " - " + TranslateHelper.Translate("From") + " : " + parameters[index].from + " " + TranslateHelper.Translate("To") + " : " + parameters[index].to + " - " + TranslateHelper.Translate("Default") + " : " + parameters[index].sdefault;
        }

        /// <summary>
        /// Parses an FFmpeg number as en-US. FLT_MAX gives decimal.MaxValue converted to float,
        /// about 7.9e28, rather than float.MaxValue, and -FLT_MAX gives decimal.MinValue; other FLT
        /// names give 0. "-FLT_MAX" does not start with "FLT_MAX", so the two tests do not overlap.
        /// </summary>
        public float FFMpegStringToFloat(string str)
        {
            float d = 0;
            if (!str.Contains("FLT"))
            {
                   d = float.Parse(str, new CultureInfo("en-US"));
            }
            else
                if (str.StartsWith("FLT_MAX"))
                {
                    d = float.Parse(decimal.MaxValue.ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                }
                else
                    if (str.StartsWith("-FLT_MAX"))
                    {
                        d = float.Parse(decimal.MinValue.ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                    }
            return d;
        }
        public decimal FFMpegStringToDecimal(string str)
        {
            decimal d = 0;
            // Values without FLT are parsed as en-US after comma-to-dot, exponents included
            // ("1e+06"). FLT names other than ±FLT_MAX return 0.
            if (!str.Contains("FLT"))
            {
                d = decimal.Parse(str.Replace(",", "."), NumberStyles.Float, new CultureInfo("en-US"));
            }
            else
                if (str.StartsWith("FLT_MAX"))
                {
                    // decimal cannot hold FLT_MAX, about 3.4e38, so the float range ends map to
                    // the ends of decimal's range, which NumericUpDown bounds accept.
                    d = decimal.MaxValue;
                }
                else
                    if (str.StartsWith("-FLT_MAX"))
                    {
                        d = decimal.MinValue;
                    }
            return d;
        }

        private void cmbSelectFormat_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads everything tied to the chosen encoder: its parameters attribute, notes, the
        /// bitrate, sample-rate, sample-format and channel lists with their optional "Same as
        /// Source" rows, the quality presets, and last the values stored for it. The option page is
        /// torn down here and rebuilt only when needed. noEncoder still names the outgoing encoder
        /// when the save below runs, which is why the save comes before the lookup.
        /// </summary>
        private void cmbEncoders_SelectedIndexChanged(object sender, EventArgs e)
        {
            //make sure we are not filling cmbEncoders when insert default encoders - save previous to old one
            if (noEncoder != null)
                SaveSelectedValues();

            // Looked up by exact name under noFormat. With no match noEncoder becomes null, the
            // bitrate, sample-rate and channel lists keep their rows, and no stored values are
            // loaded.
            XmlNode noe = noFormat.SelectSingleNode("./Encoders/Encoder[@name='" + cmbEncoders.Text + "']");
            noEncoder = noe;

            txtNotes.Text = "";
            bool existsbr = false;
            bool existssr = false;
            bool existscn = false;
            if (noe != null)
            {
                // GetNamedItem returns null for a missing attribute, so each Encoder node needs
                // parameters; the other attributes read below are optional.
                EncoderParameters = noe.Attributes.GetNamedItem("parameters").Value;

                XmlNode notes = noe.SelectSingleNode("./Notes");
                if (notes != null)
                {
                    txtNotes.Text = TranslateHelper.Translate(notes.InnerText.Trim());
                }
                // The fixed encoder ranking is appended to the notes of every encoder found, after
                // a blank line when notes exist.
                txtNotes.Text += (txtNotes.Text != string.Empty ? Environment.NewLine + Environment.NewLine : "") + TranslateHelper.Translate("Encoders based on quality produced from high to low:")+Environment.NewLine+"libopus > libfdk_aac = libvorbis > libmp3lame >= libfaac >= eac3/ac3 > aac > libtwolame > vorbis > mp2 > wmav2/wmav1 > libvo_aacenc";

               

                // sample-rates is a comma list whose entries are a single value, an open range
                // "min-" or a closed range "min-max". existssr becomes true when the source rate
                // fits an entry, which adds the "Same as Source" row further down.
                cmbSampleRate.Items.Clear();
                if (noe.Attributes.GetNamedItem("sample-rates") != null)
                {
                    string[] sr = noe.Attributes.GetNamedItem("sample-rates").Value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    for (int f = 0; f < sr.Length; f++)
                    {
                        int iind = sr[f].IndexOf('-');
                        if (iind < 0)
                        {
                            try
                            {
                                decimal listsr = SimpleMP3Cutter.Module.StringToDecimal(sr[f].Trim());
                                decimal sfsr = SimpleMP3Cutter.Module.StringToDecimal(frmMainOwner.finfo.ArgsSamplingRate);
                                if (listsr == sfsr)
                                    existssr = true;
                            }
                            catch { }
                            // A single value is listed as written and counts as the source's when
                            // both parse to the same number through Module.StringToDecimal; a
                            // parse failure is caught and only leaves the flag unset.
                            cmbSampleRate.Items.Add(sr[f].Trim());
                        }
                        else
                        {
                            string minsr = sr[f].Substring(0, iind).Trim();
                            string maxsr = "";

                            // A dash at the end marks an open range: "8000-" adds the row "8000"
                            // and a translated "<Value>" row.
                            if (iind == sr[f].Length - 1)
                            {
                                try
                                {
                                    decimal sminsr = SimpleMP3Cutter.Module.StringToDecimal(minsr.Trim());
                                    decimal sfsr = SimpleMP3Cutter.Module.StringToDecimal(frmMainOwner.finfo.ArgsSamplingRate);
                                    // For an open range, "same as source" is offered when the
                                    // source rate is at least the minimum.
                                    if (sfsr >= sminsr)
                                        existssr = true;
                                }
                                catch { }
                                cmbSampleRate.Items.Add(minsr.Trim());
                                cmbSampleRate.Items.Add(TranslateHelper.Translate("<Value>"));
                            }
                            else
                            {
                                maxsr = sr[f].Substring(iind + 1).Trim();

                                decimal minsrd = SimpleMP3Cutter.Module.StringToDecimal(minsr);
                                decimal maxsrd = SimpleMP3Cutter.Module.StringToDecimal(maxsr);
                                try
                                {
                                    decimal sfsr = SimpleMP3Cutter.Module.StringToDecimal(frmMainOwner.finfo.ArgsSamplingRate);
                                    if (sfsr >= minsrd && sfsr <= maxsrd)
                                        existssr = true;
                                }
                                catch { }

                                // A closed range is shown as 16 rows: min, 14 steps of
                                // (max-min)/15, then max. For "8000-48000" the step is 2666.66...,
                                // so the first generated row is 10666.66..., shown as "10.667k":
                                // values above 1000 are divided by 1000 and formatted with two to
                                // three decimals plus k, smaller ones are formatted without the k.
                                decimal diff = maxsrd - minsrd;
                                decimal step = new decimal(15);
                                decimal inc = diff / step;

                             


                                cmbSampleRate.Items.Add(minsr);
                                for (int k = 1; k < 15; k++)
                                {
                                    decimal val = minsrd + k * inc;
                                    if (val > new decimal(1000))
                                    {
                                        decimal dec = new decimal(1000);
                                        decimal r2 = val / dec;
                                        cmbSampleRate.Items.Add(r2.ToString("#0.00#").Replace(",",".")+"k");
                                    }
                                    else
                                    {
                                        cmbSampleRate.Items.Add(val.ToString("#0.00#").Replace(",","."));
                                    }
                                }
                                cmbSampleRate.Items.Add(maxsr);
                            }
                        }
                    }
                   
                }
                cmbBitRate.Items.Clear();
                if (noe.Attributes.GetNamedItem("bitrates") != null)
                {
                    string[] br = noe.Attributes.GetNamedItem("bitrates").Value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    for (int f = 0; f < br.Length; f++)
                    {

                        // Bitrate ranges accept a hyphen or an en dash as the separator.
                        int iind = br[f].IndexOf('-');
                        if (iind < 0)
                            iind = br[f].IndexOf('–');
                        if (iind < 0)
                        {


                            try
                            {
                                decimal listbr = SimpleMP3Cutter.Module.StringToDecimal(br[f].Trim());
                                decimal sfbr = SimpleMP3Cutter.Module.StringToDecimal(frmMainOwner.finfo.ArgsBitRate);
                                if (listbr == sfbr)
                                    existsbr = true;
                            }
                            catch { }
                            cmbBitRate.Items.Add(br[f].Trim());
                        }
                        else
                        {

                            string minbr = br[f].Substring(0, iind).Trim();
                            string maxbr = "";



                            if (iind == br[f].Length - 1)
                            {
                                try
                                {
                                    decimal sminbr = SimpleMP3Cutter.Module.StringToDecimal(minbr.Trim());
                                    decimal sfbr = SimpleMP3Cutter.Module.StringToDecimal(frmMainOwner.finfo.ArgsBitRate);
                                    if (sfbr >= sminbr)
                                        existsbr = true;
                                }
                                catch { }
                                cmbBitRate.Items.Add(minbr.Trim());
                                cmbBitRate.Items.Add(TranslateHelper.Translate("<Value>"));
                            }
                            else
                            {
                                maxbr = br[f].Substring(iind + 1).Trim();

                                decimal minbrd = SimpleMP3Cutter.Module.StringToDecimal(minbr);
                                decimal maxbrd = SimpleMP3Cutter.Module.StringToDecimal(maxbr);

                                // As in the sample-rate branch, a source bitrate that does not
                                // parse only hides the "Same as Source" entry.
                                try
                                {
                                    decimal sfbr = SimpleMP3Cutter.Module.StringToDecimal(frmMainOwner.finfo.ArgsBitRate);
                                    if (sfbr >= minbrd && sfbr <= maxbrd)
                                        existsbr = true;
                                }
                                catch { }


                                // Same interpolation as for sample rates: "32000-320000" steps by
                                // 19200, so the first generated row is 51200, shown as "51.20k".
                                decimal diff = maxbrd - minbrd;
                                decimal step = new decimal(15);
                                decimal inc = diff / step;
                                cmbBitRate.Items.Add(minbr);
                                for (int k = 1; k < 15; k++)
                                {
                                    decimal val = minbrd + k * inc;
                                    if (val > new decimal(1000))
                                    {
                                        decimal dec = new decimal(1000);
                                        decimal r2 = val / dec;
                                        cmbBitRate.Items.Add(r2.ToString("#0.00#").Replace(",", ".") + "k");
                                    }
                                    else
                                    {
                                        cmbBitRate.Items.Add(val.ToString("#0.00#").Replace(",", "."));
                                    }
                                }
                                cmbBitRate.Items.Add(maxbr);
                            }

                        }
                    }
                }

                // An encoder without sample_fmt is offered all ten known formats.
                if (noe.Attributes.GetNamedItem("sample_fmt") != null)
                {
                    FillBpsDescComboBox(noe.Attributes.GetNamedItem("sample_fmt").Value);
                }
                else
                {
                    cmbBitsPerSample.Items.Clear();
                    for (int f = 0; f < lstBpsDesc.Count; f++)
                    {
                        cmbBitsPerSample.Items.Add(lstBpsDesc[f]);
                    }
                }
                // The label is greyed out while the list is empty; a "Same as Source" row added
                // below enables it again.
                lblBitsPerSample.Enabled = cmbBitsPerSample.Items.Count != 0;

                cmbChannels.Items.Clear();


                //when to add channels same as source
                // A layout such as "5.1(side)" is no count: then no list offers it as the source's.
                int nchannels;
                if (!int.TryParse(frmMainOwner.finfo.ArgsChannels, out nchannels))
                    nchannels = int.MaxValue;
                if (noe.Attributes.GetNamedItem("multichannels") != null)
                {
                    int nmultichannels;
                    if (int.TryParse(noe.Attributes.GetNamedItem("multichannels").Value, out nmultichannels))
                    {
                        // multichannels 0 means mono, plus stereo when a stereo attribute exists
                        // and is not "false"; a value that is not an integer adds no channel rows
                        // at all.
                        if (nmultichannels == 0)
                        {
                            cmbChannels.Items.Add("1 (Mono)");
                            cmbChannels.SelectedIndex = cmbChannels.Items.Count - 1;
                            // With mono only, a source counts as fitting only at exactly 1
                            // channel; with stereo added, at up to 2.
                            if (nchannels == 1)
                                existscn = true;
                            if (noe.Attributes.GetNamedItem("stereo") != null && noe.Attributes.GetNamedItem("stereo").Value.Trim() != "false")
                            {
                                cmbChannels.Items.Add("2 (Stereo)");
                                cmbChannels.SelectedIndex = cmbChannels.Items.Count - 1;
                                if (nchannels <= 2)
                                    existscn = true;

                            }
                        }
                        else
                        {

                            if (nchannels <= nmultichannels)
                                existscn = true;
                            // A positive N lists 1 to N with 1 and 2 named; N=6 gives 1 (Mono), 2
                            // (Stereo), 3, 4, 5, 6 and selects 2 (Stereo). Any source with at most
                            // N channels fits.
                            for (int f = 1; f <= nmultichannels; f++)
                            {
                                if (f == 1)
                                {
                                    cmbChannels.Items.Add("1 (Mono)");
                                    cmbChannels.SelectedIndex = cmbChannels.Items.Count - 1;
                                }
                                else
                                    if (f == 2)
                                    {
                                        cmbChannels.Items.Add("2 (Stereo)");
                                        cmbChannels.SelectedIndex = cmbChannels.Items.Count - 1;
                                    }
                                    else
                                        cmbChannels.Items.Add(f.ToString());
                            }
                        }

                    }
                }
                else
                {
                    // Without multichannels the list is mono and stereo with stereo selected, and
                    // a source of up to 2 channels fits.
                    if (nchannels <= 2)
                        existscn = true;
                    cmbChannels.Items.Add("1 (Mono)");
                    cmbChannels.Items.Add("2 (Stereo)");
                    cmbChannels.SelectedIndex = cmbChannels.Items.Count - 1;
                }


                // The old option page is discarded and its flag cleared; it is built from the new
                // encoder's extra list only when the tab is shown or stored values need it.
                Module.DisposeControls(fplEncoderParameters);
                fplEncoderParameters.Controls.Clear();
                lstValueControls.Clear();
                parameters.Clear();
                extra = "";
                added_encoders_parameters = false;
                if (noe.Attributes.GetNamedItem("extra") != null)
                {
                    extra = noe.Attributes.GetNamedItem("extra").Value;
                }
               
                // default-vbr only recolours the VBR controls, grey when the attribute is absent
                // or not "true"; this handler does not disable them.
                if (noe.Attributes.GetNamedItem("default-vbr") != null && noe.Attributes.GetNamedItem("default-vbr").Value.ToLower() == "true")
                {
                    chkVBR.ForeColor = Color.DarkBlue;
                    lblVBRQuality.ForeColor = Color.DarkBlue;
                    nudQuality.ForeColor = Color.Black;
                }
                else
                {
                    chkVBR.ForeColor = Color.LightGray;
                    nudQuality.ForeColor = Color.LightGray;
                    lblVBRQuality.ForeColor = Color.LightGray;
                }

            }
            // Inserted at row 0 once the lists are built and labelled with the source's display
            // values; GetArgs recognises these rows by their translated "Same as Source" prefix.
            if (existsbr)
                cmbBitRate.Items.Insert(0, TranslateHelper.Translate("Same as Source") + " (" + frmMainOwner.finfo.BitRate + ")");
            if (existscn)
                cmbChannels.Items.Insert(0, TranslateHelper.Translate("Same as Source") + " (" + frmMainOwner.finfo.Channels + ")");
            if (existssr)
                cmbSampleRate.Items.Insert(0, TranslateHelper.Translate("Same as Source") + " (" + frmMainOwner.finfo.SamplingRate + ")");

            //adding same as source bits per sample
            if (frmMainOwner.finfo.BitsPerSample.Trim() != string.Empty && GetBpsComboIndexFromBps(frmMainOwner.finfo.BitsPerSample.Trim()) >= 0)
            {
                // The source's sample format must first match a row's code, so an encoder whose
                // list lacks it gets no such row.
                cmbBitsPerSample.Items.Insert(0, TranslateHelper.Translate("Same as Source") + " (" + GetBpsDescFromBps(frmMainOwner.finfo.BitsPerSample.Trim()) + ")");
                lblBitsPerSample.Enabled = true;
            }

            // Row 0 stays blank, so the three preset lists below are read at SelectedIndex - 1.
            cmbQuality.Items.Clear();
            QualityBitRates.Clear();
            QualitySampleRates.Clear();
            QualityVBR.Clear();
            cmbQuality.Items.Add("");
            // An encoder name with no node leaves the quality list with its blank row only.
            XmlNode quality = noe != null ? noe.SelectSingleNode("./Quality") : null;
            if (quality != null)
            {
                AddQualitySettings(quality, "VeryHighQ", TranslateHelper.Translate("Very High"));
                AddQualitySettings(quality, "HighQ", TranslateHelper.Translate("High"));
                AddQualitySettings(quality, "MediumQ", TranslateHelper.Translate("Medium"));
                AddQualitySettings(quality, "LowQ", TranslateHelper.Translate("Low"));
            }

            // Restored last, after each list has its final rows, so stored texts and indices land
            // on the current rows.
            if (noe != null)
                FillPreviousValues();
        }

        /// <summary>
        /// Index-aligned with cmbQuality shifted by one: preset row r reads entry r-1 of each list,
        /// holding "" where the preset lacks that attribute.
        /// </summary>
        List<string> QualitySampleRates = new List<string>();
        List<string> QualityBitRates    = new List<string>();
        List<string> QualityVBR         = new List<string>();

        /// <summary>
        /// Adds a preset row only when the Quality node has that child, so the rows present keep
        /// the order Very High, High, Medium, Low. With only HighQ and LowQ the combo holds blank,
        /// High, Low, and choosing Low reads entry 1 of each list.
        /// </summary>
        private void AddQualitySettings(XmlNode noq, string quality_name, string quality_desc)
        {
            XmlNode quality = noq.SelectSingleNode("./" + quality_name);
            if (quality != null)
            {
                cmbQuality.Items.Add(quality_desc);
                if (quality.Attributes.GetNamedItem("sample-rate") != null)
                {
                    QualitySampleRates.Add(quality.Attributes.GetNamedItem("sample-rate").Value);
                }
                else
                    QualitySampleRates.Add("");

                if (quality.Attributes.GetNamedItem("bitrate") != null)
                {
                    QualityBitRates.Add(quality.Attributes.GetNamedItem("bitrate").Value);
                }
                else
                    QualityBitRates.Add("");

                if(quality.Attributes.GetNamedItem("to")!=null)
                {
                    QualityVBR.Add(quality.Attributes.GetNamedItem("to").Value);
                }
                else
                    QualityVBR.Add("");
            }
            
        }

        /// <summary>
        /// Restores the encoder's SavedValue entries by name onto the main tab. When the encoder
        /// has no SavedValues element at all, default rows are picked instead; an element emptied
        /// by the reset button restores nothing and applies no defaults either.
        /// </summary>
        private void FillPreviousValues()
        {
            if (noEncoder == null)
                return;

            XmlNode savedValues = noEncoder.SelectSingleNode("./SavedValues");

            if (savedValues != null)
            {
                //filling new values
                XmlNodeList savedValueNodes = savedValues.SelectNodes("./SavedValue");
                if (savedValueNodes != null)
                {
                    for (int f = 0; f < savedValueNodes.Count; f++)
                    {
                        if (savedValueNodes[f].Attributes.GetNamedItem("name").Value == "VBR")
                        {
                            chkVBR.Checked = savedValueNodes[f].InnerText.ToLower() == "true";
                        }
                        else if (savedValueNodes[f].Attributes.GetNamedItem("name").Value == "VBRQuality")
                        {
                            nudQuality.Value = int.Parse(savedValueNodes[f].InnerText);
                        }
                        else if (savedValueNodes[f].Attributes.GetNamedItem("name").Value == "CBR")
                        {
                            chkCBR.Checked = savedValueNodes[f].InnerText.ToLower() == "true";
                        }
                        else if (savedValueNodes[f].Attributes.GetNamedItem("name").Value == "SampleRate")
                        {
                            // These combos are editable (the designer sets DropDownList only on
                            // cmbQuality), so a stored text not in the list still shows as typed.
                            cmbSampleRate.Text = savedValueNodes[f].InnerText;
                        }
                        else if (savedValueNodes[f].Attributes.GetNamedItem("name").Value == "BitRate")
                        {
                            cmbBitRate.Text = savedValueNodes[f].InnerText;
                        }
                        else if (savedValueNodes[f].Attributes.GetNamedItem("name").Value == "Channels")
                        {
                            cmbChannels.Text = savedValueNodes[f].InnerText;
                        }
                        else if (savedValueNodes[f].Attributes.GetNamedItem("name").Value == "BitsPerSample")
                        {
                            try
                            {
                                // An empty stored code leaves the selection as it is, an unknown
                                // code falls back to row 0, and any exception here is swallowed.
                                if (savedValueNodes[f].InnerText != string.Empty)
                                {
                                    int index = GetBpsComboIndexFromBps(savedValueNodes[f].InnerText);
                                    if (index >= 0)
                                        cmbBitsPerSample.SelectedIndex = index;
                                    else
                                        if (cmbBitsPerSample.Items.Count > 0)
                                            cmbBitsPerSample.SelectedIndex = 0;
                                }
                            }
                            catch
                            { }
                        }
                    }
                }
            }
            else
            {
                // Defaults: with one row pick it, with two the second, with more the third. [Mono,
                // Stereo] gives Stereo, [Same as Source, Mono] gives Mono, [Same as Source, Mono,
                // Stereo] gives Stereo.
                if (cmbChannels.Items.Count == 1)
                    cmbChannels.SelectedIndex = 0;
                else
                    if (cmbChannels.Items.Count == 2)
                        cmbChannels.SelectedIndex = 1;
                    else
                        if (cmbChannels.Items.Count > 2)
                            cmbChannels.SelectedIndex = 2;

                // The other three lists get the row three quarters down, as computed in
                // SelectCmbItemForVeryGoodQuality.
                SelectCmbItemForVeryGoodQuality(cmbBitRate);
                SelectCmbItemForVeryGoodQuality(cmbBitsPerSample);
                SelectCmbItemForVeryGoodQuality(cmbSampleRate);
            }
        }
        /// <summary>
        /// Writes the current encoder's main-tab selections as SavedValue children, replacing
        /// earlier ones, then the option-page changes through SaveChangedParametersArgs. It changes
        /// doc in memory only; btnOK_Click writes the file. It does nothing while FillEncoders runs
        /// or without an encoder.
        /// </summary>
        private void SaveSelectedValues()
        {
            if (InFillEncoders)
                return;

            if (noEncoder == null)
                return;
            XmlNode savedValues = noEncoder.SelectSingleNode(".//SavedValues");
            if (savedValues != null)
            {
                //erase old values first
                XmlNodeList savedValueNodes = savedValues.SelectNodes(".//SavedValue");
                if (savedValueNodes != null)
                {
                    foreach (XmlNode n in savedValueNodes)
                    {
                        savedValues.RemoveChild(n);
                    }
                }
            }
            else
            {
                // The first save for an encoder creates the SavedValues element, which from then
                // on makes FillPreviousValues restore instead of applying its defaults.
                savedValues = doc.CreateElement("SavedValues");
                noEncoder.AppendChild(savedValues);
            }




            //creating nodes based on active elements and values.


            XmlElement elem;
            XmlAttribute attr;

            elem = doc.CreateElement("SavedValue");
            attr = doc.CreateAttribute("name");
            attr.Value = "VBR";
            elem.Attributes.Append(attr);
            elem.InnerText = chkVBR.Checked.ToString();
            savedValues.AppendChild(elem);

            elem = doc.CreateElement("SavedValue");
            attr = doc.CreateAttribute("name");
            attr.Value = "VBRQuality";
            elem.Attributes.Append(attr);
            elem.InnerText = nudQuality.Value.ToString();
            savedValues.AppendChild(elem);

            elem = doc.CreateElement("SavedValue");
            attr = doc.CreateAttribute("name");
            attr.Value = "CBR";
            elem.Attributes.Append(attr);
            elem.InnerText = chkCBR.Checked.ToString();
            savedValues.AppendChild(elem);

            elem = doc.CreateElement("SavedValue");
            attr = doc.CreateAttribute("name");
            attr.Value = "SampleRate";
            elem.Attributes.Append(attr);

            elem.InnerText = cmbSampleRate.Text;
            savedValues.AppendChild(elem);

            elem = doc.CreateElement("SavedValue");
            attr = doc.CreateAttribute("name");
            attr.Value = "BitRate";
            elem.Attributes.Append(attr);
            elem.InnerText = cmbBitRate.Text;
            savedValues.AppendChild(elem);

            elem = doc.CreateElement("SavedValue");
            attr = doc.CreateAttribute("name");
            attr.Value = "Channels";
            elem.Attributes.Append(attr);
            elem.InnerText = cmbChannels.Text;
            savedValues.AppendChild(elem);

            elem = doc.CreateElement("SavedValue");
            attr = doc.CreateAttribute("name");
            attr.Value = "BitsPerSample";
            elem.Attributes.Append(attr);
            // Stored as the code, so "16-bit signed integer" is saved as s16 and found again by
            // GetBpsComboIndexFromBps whatever the row order.
            elem.InnerText = GetBpsFromBpsDesc(cmbBitsPerSample.Text);
          
            savedValues.AppendChild(elem);

            // The same element also holds the per-extension option values.
            SaveChangedParametersArgs(savedValues);
        }

        /// <summary>
        /// VBR and CBR act as a pair of radio buttons: checking one unchecks the other, and
        /// unchecking one while the other is unchecked checks it again, so once either has been
        /// checked one of them stays checked. grpCBR is enabled only while CBR is checked.
        /// </summary>
        private void chkVBR_CheckedChanged(object sender, EventArgs e)
        {
            if (chkVBR.Checked)
            {
                chkCBR.Checked = false;
                grpCBR.Enabled = false;
            }
            else
            {
                if (!chkCBR.Checked)
                    chkVBR.Checked = true;
            }
        }

        /// <summary>
        /// Mirror of chkVBR_CheckedChanged; a re-check raises this handler once more, which then
        /// finds the pair consistent and stops.
        /// </summary>
        private void chkCBR_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCBR.Checked)
            {
                chkVBR.Checked = false;
                grpCBR.Enabled = true;
            }
            else
            {
                if (!chkVBR.Checked)
                    chkCBR.Checked = true;
            }
        }

        /// <summary>
        /// Index 1 is tabPage3, the option page, because the designer adds tabPage1, tabPage3 and
        /// tabPage2 in that order; the page is built on its first view for the current encoder and
        /// extension. Showing tabPage2 regenerates the argument text, replacing any hand edits
        /// there.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 1)
            {
                if (!added_encoders_parameters)
                {
                    if (extra != string.Empty)
                    {
                        try
                        {
                            Cursor = Cursors.WaitCursor;
                            ShowEncoderParameters(extra, cmbFileExtension.Text.Trim().ToLower());
                        }
                        finally
                        {
                            Cursor = null;
                        }
                    }
                }
            }
            else
                if (tabControl1.SelectedTab == tabPage2)
                {
                    //generate output string
                    txtArgs.Text = GetArgs();
                }
        }

        /// <summary>
        /// Asks whether to reset only the current encoder and extension (Yes) or everything (No);
        /// Cancel returns without change. Both resets change doc in memory only, and the option
        /// page is then rebuilt from the help defaults.
        /// </summary>
        private void btnEncoderParametersReset_Click(object sender, EventArgs e)
        {
            var res = SimpleMP3Cutter.Module.ShowQuestionDialogWithCancelYesFocus(TranslateHelper.Translate("Reset settings only for selected Encoder and Container (Yes) or for All Formats (No) ?"), TranslateHelper.Translate("Reset settings only for selected Encoder and Container ?"));

            // Yes removes the encoder's SavedValue entries and its SavedExtendedValue entries for
            // the current extension; values kept for other extensions and the SavedValues element
            // itself remain.
            if (res == DialogResult.Yes)
            {
                if (noEncoder == null)
                    return;

                XmlNode savedvalues = noEncoder.SelectSingleNode("./SavedValues");

                if (savedvalues != null)
                {
                    XmlNodeList savedValueNodes = savedvalues.SelectNodes("./SavedValue");
                    if (savedValueNodes != null)
                    {
                        foreach (XmlNode n in savedValueNodes)
                        {
                            savedvalues.RemoveChild(n);
                        }
                    }
                }

                if (savedvalues != null)
                {
                    string ext = cmbFileExtension.Text.Trim().ToLower();
                    XmlNodeList savedValueExtendedNodes = savedvalues.SelectNodes("./SavedExtendedValue[@fileext='"+ext+"']");
                    if (savedValueExtendedNodes != null)
                    {
                        foreach (XmlNode n in savedValueExtendedNodes)
                        {
                            savedvalues.RemoveChild(n);
                        }
                    }
                }
            }
            else if (res == DialogResult.No)
            {
                //reset all
                XmlNodeList nodes = doc.SelectNodes("//SavedValue");
                // No removes every SavedValue and SavedExtendedValue in the document, each through
                // its parent.
                if (nodes != null)
                {
                    foreach (XmlNode n in nodes)
                    {
                        n.ParentNode.RemoveChild(n);
                    }
                }

                nodes = doc.SelectNodes("//SavedExtendedValue");
                if (nodes != null)
                {
                    foreach (XmlNode n in nodes)
                    {
                        n.ParentNode.RemoveChild(n);
                    }
                }
            }
            else return;

            // With nothing stored any more, the rebuilt page shows the help defaults, while the
            // main-tab lists keep their selections until the encoder is chosen again. This call
            // does not check extra, so with an empty extra only muxer sections, if any, are built.
            ShowEncoderParameters(extra, cmbFileExtension.Text.Trim().ToLower());


        }

        /// <summary>
        /// Picks the last row when there are three rows or fewer, otherwise row floor(total*3/4):
        /// 16 rows give 12, 17 rows give 12, 10 rows give 7. An empty list gets its text cleared.
        /// </summary>
        private void SelectCmbItemForVeryGoodQuality(ComboBox cmb)
        {
            int total = cmb.Items.Count;

            if (total > 0)
            {
                if (total <= 3)
                {
                    cmb.SelectedIndex = cmb.Items.Count - 1;
                }
                else
                {
                    float percent_result = 3f;

                    float percent_max = 4f;

                    int ind =(int) (  (total * percent_result)/percent_max);

                    cmb.SelectedIndex = ind;
                }

            }
            else if (total == 0) cmb.Text = "";
        }
        #region Form Button OK and Cancel Events and Functions
        /// <summary>
        /// Takes or builds the argument text and tests it. Only on success does it save the
        /// selections, write the application-data copy of output-format.xml, store the choices in
        /// Settings and close with OK; a failed test shows a message and leaves the dialog open
        /// with nothing saved.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // On tabPage2 the text in txtArgs is used as the user left it, since the designer does
            // not make it read-only; from any other tab it is regenerated first.
            if (tabControl1.SelectedTab != tabPage2)
            {
                txtArgs.Text = GetArgs();
            }


            //Test -args excutable arguments format string
            string test_args = txtArgs.Text;
            // The placeholders are replaced by the source file's values only in this test copy;
            // Settings.Default.Arguments keeps them.
            test_args = test_args.Replace("[SAME_SAMPLE_RATE_AS_SOURCE]", frmMainOwner.finfo.ArgsSamplingRate);
            test_args = test_args.Replace("[SAME_CHANNELS_AS_SOURCE]", frmMainOwner.finfo.ArgsChannels);
            test_args = test_args.Replace("[SAME_BITS_PER_SAMPLE_AS_SOURCE]", frmMainOwner.finfo.BitsPerSample);
            test_args = test_args.Replace("[SAME_BITRATE_AS_SOURCE]", frmMainOwner.finfo.ArgsBitRate);
            test_args += " " + txtAdditionalFFMpegParameters.Text;
            FFMpegTest ffmpegtest = new FFMpegTest(frmMainOwner);
            if (!ffmpegtest.TestIfFormatArgsCorrect(test_args, cmbFileExtension.Text))
            {
                Module.ShowMessage("Wrong Output Format Settings ! Try changing them !");
                return;
            }
            // Runs before the document is written, so the current encoder's selections are part of
            // the file.
            SaveSelectedValues();

            string destination_file_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Module.ShortApplicationTitle+"\\output-format.xml";
            // Writes the whole shared document, including entries changed this session for other
            // encoders.
            doc.Save(destination_file_path);

            Settings.Default.OutputFormat = cmbSelectFormat.Text;
            Settings.Default.OutputEncoder = cmbEncoders.Text;
            Settings.Default.OutputFileExtension = cmbFileExtension.Text;
            Settings.Default.Arguments = txtArgs.Text;
            Settings.Default.ArgumentsAdditional = txtAdditionalFFMpegParameters.Text;
            // Setting DialogResult closes a form shown with ShowDialog.
            this.DialogResult = DialogResult.OK;      
        }

        #endregion
        /// <summary>
        /// Static reference that each constructor sets to the newest dialog.
        /// </summary>
        public static frmOutputFormat Instance = null;

        /// <summary>
        /// Lower-cased selected extension, or empty when no row is selected.
        /// </summary>
        public string FileExtension = "";
        private void cmbFileExtension_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The muxer sections and the stored option values both depend on the extension, so the
            // page is marked for rebuilding for the new one.
            added_encoders_parameters = false;
            FileExtension = cmbFileExtension.SelectedIndex != -1 ? cmbFileExtension.SelectedItem.ToString().ToLower() : "";
        }

        /// <summary>
        /// parameters attribute of the current Encoder node; GetArgs places it after the sample
        /// format.
        /// </summary>
        public string EncoderParameters="";

        /// <summary>
        /// Keeps txtArgs current while the additional parameters are typed, replacing any hand
        /// edits in txtArgs.
        /// </summary>
        private void txtAdditionalFFMpegParameters_TextChanged(object sender, EventArgs e)
        {
            txtArgs.Text  =  GetArgs();
        }

        /// <summary>
        /// Attaches balloon tooltips with reference lists of common sample rates and bit depths to
        /// the two combos; only the descriptions go through translation, the numbers are fixed.
        /// </summary>
        private void SetToolTips()
        {
            string samplerates_str = TranslateHelper.Translate("Common audio sample rates (frequencies)")+"\n\n";
            samplerates_str    +=   "8000 Hz " + TranslateHelper.Translate("used in telephones, wireless intercoms and microphones, etc.")+"\n";
            samplerates_str    +=   "11025 Hz " + TranslateHelper.Translate("used in lower quality PCM and MPEG audio, etc.")+"\n";
            samplerates_str    +=   "16000 Hz " + TranslateHelper.Translate("telephone wideband (2 times 8000 Hz), used in VOIP devices, etc.")+"\n";
            samplerates_str    +=   "22050 Hz " + TranslateHelper.Translate("used in lower quality PCM and MPEG audio, etc.")+"\n";
            samplerates_str    +=   "32000 Hz " + TranslateHelper.Translate("used in DAT, NICAM, mini DV cameras, wireless microphones, etc.")+"\n";
            samplerates_str    +=   "44100 Hz " + TranslateHelper.Translate("Audio CD standard, used in MPEG-1, PAL television, etc.")+"\n";
            samplerates_str    +=   "48000 Hz " + TranslateHelper.Translate("standard rate for professional use, for consumers in DV, DVD, digital TV, etc.")+"\n";
            samplerates_str    +=   "96000 Hz " + TranslateHelper.Translate("standard for DVD-Audio, Blu-ray discs, HD DVD, etc.")+"\n";
            samplerates_str    +=   "192000 Hz " + TranslateHelper.Translate("used for DVD-Audio, Blu-ray discs, HD DVD, professional devices") + "\n";
            samplerates_str    +=   "352800 Hz " + TranslateHelper.Translate("Digital eXtreme Definition, used for Super Audio CD") + "\n";

            string bitspersample_str     =   TranslateHelper.Translate("Common audio bit depths (quantization levels)")+"\n\n";
            bitspersample_str   +=   "8 bit " + TranslateHelper.Translate("used in telephones, older devices")+"\n";
            bitspersample_str   +=   "12 bit " + TranslateHelper.Translate("standard for DV (digital video), used in digital cameras, etc.")+"\n";
            bitspersample_str   +=   "14 bit " + TranslateHelper.Translate("used in NICAM compression, stereo sound from TV, etc.")+"\n";
            bitspersample_str   +=   "16 bit " + TranslateHelper.Translate("standard for Audio CD and DAT (digital audio tape), most common today")+"\n";
            bitspersample_str   +=   "20 bit " + TranslateHelper.Translate("additional standard for Super Audio CD and DVD Audio") + "\n";
            bitspersample_str   +=   "24 bit " + TranslateHelper.Translate("standard for Super Audio CD and DVD Audio") + "\n";
            bitspersample_str   +=   "32 bit " + TranslateHelper.Translate("professional equipment, Blu-ray technologies") + "\n";
             
            ToolTip InfoTip   =    new ToolTip();
            // Shown after 1 second, kept for 25 seconds, 0.5 seconds to reshow; ShowAlways also
            // shows them while the form is inactive.
            InfoTip.AutoPopDelay = 25000;
            InfoTip.InitialDelay = 1000;
            InfoTip.ReshowDelay = 500;
            InfoTip.IsBalloon = true;
            InfoTip.ShowAlways = true;

            InfoTip.SetToolTip(cmbBitsPerSample, bitspersample_str);
            InfoTip.SetToolTip(cmbSampleRate, samplerates_str);

        }

    
        /// <summary>
        /// Row 0 is blank and does nothing. A preset row r sets the sample-rate and bitrate text
        /// from entry r-1, blank when the preset lacks it, and sets the VBR quality only when the
        /// preset has a to value.
        /// </summary>
        private void cmbQuality_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbQuality.SelectedItem.ToString().Trim() == string.Empty)
                return;
            
            cmbSampleRate.Text = QualitySampleRates[cmbQuality.SelectedIndex-1];
            cmbBitRate.Text = QualityBitRates[cmbQuality.SelectedIndex - 1];
            if (QualityVBR[cmbQuality.SelectedIndex-1] != string.Empty)
            {
                nudQuality.Value = int.Parse(QualityVBR[cmbQuality.SelectedIndex-1]);
            }
        }

        #region Form Button OK and Cancel Events and Functions
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        /// <summary>
        /// Copies the first input file's audio bitrate and sampling rate into the combos, with "128
        /// kb/s" becoming "128k". Any exception is swallowed; one raised after the bitrate line
        /// leaves the bitrate already changed.
        /// </summary>
        private void btnFillInputValues_Click(object sender, EventArgs e)
        {
            try
            {
                FFMPEGInfo3 finfo3 = new FFMPEGInfo3(frmMainOwner.FirstJoinFile);
                cmbBitRate.Text    =    finfo3.AudioBitRate.Replace(" kb/s", "k");
                cmbSampleRate.Text = finfo3.AudioSamplingRate;
            }
            catch
            { }
        }
    }
}
