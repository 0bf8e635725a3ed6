/*
 * Lets the user pick an output audio format from categories read out of frmOutputFormat.doc, and
 * hands the picked title back to frmOutputFormat.Instance. Each time the control becomes visible,
 * Setup rebuilds the FormatCategories list and one category label per entry, with "All Formats"
 * first, then shows category 0. Hovering a category label switches the format list through
 * SelectFormatCategory. Hovering a format label records SelectedFormatTitle and shows its
 * description, and a click hides the parent form and passes that title on. Category index i
 * matches label i in fplFormatCategories, and format index i matches label i in fplSelectFormat;
 * most handlers depend on both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class ucSelectFormat : UserControl
    {
        /// <summary>
        /// Index i here matches label i in fplFormatCategories, because Setup builds both in the
        /// same order and the search box appends to both.
        /// </summary>
        public List<FormatCategory> FormatCategories = new List<FormatCategory>();

        /// <summary>
        /// Hover colour of a format label.
        /// </summary>
        Color SelectedColor = Color.LightBlue;
        /// <summary>
        /// Marks the label of the current output format; the hover and leave handlers never change
        /// a label that has this colour.
        /// </summary>
        Color PreviousSelectedColor = Color.SteelBlue;
        /// <summary>
        /// Highlight of the shown category: LightBlue (173, 216, 230) minus 30 per channel gives
        /// (143, 186, 200). It is compared by ARGB to tell whether a category is already shown.
        /// </summary>
        Color SelectedCategoryColor = Color.FromArgb(Color.LightBlue.R - 30, Color.LightBlue.G - 30, Color.LightBlue.B - 30);
        /// <summary>
        /// -1 until a format label is hovered; otherwise an index into the shown category's
        /// Formats.
        /// </summary>
        public int SelectedFormatInd = -1;
        /// <summary>
        /// -1 until a category is selected; Setup leaves it unchanged.
        /// </summary>
        public int SelectedFormatCategoryInd = -1;
        /// <summary>
        /// Title of the last hovered format label, passed on by flbl_Click.
        /// </summary>
        public string SelectedFormatTitle = "";

        public ucSelectFormat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each FormatType element becomes a category named by its translated name attribute. Each
        /// Format element goes into the category whose id equals its type attribute, and into All
        /// Formats as the same MediaFormat object. A Format whose type matches no id is left out of
        /// both. GetNamedItem returns null for a missing attribute and reading Value then throws,
        /// so the attributes read here must be present.
        /// </summary>
        void Setup()
        {
            // Clearing first keeps FormatCategories in step with the label panel rebuilt below.
            this.FormatCategories.Clear();
            // The labels of before are disposed, not only removed.
            Module.DisposeControls(this.fplFormatCategories);
            this.fplFormatCategories.Controls.Clear();
            Module.DisposeControls(this.fplSelectFormat);
            this.fplSelectFormat.Controls.Clear();
            var xmldoc = frmOutputFormat.doc;

            // //FormatType searches the whole document, so nesting depth does not matter.
            var xmlFormatTypes = xmldoc.FirstChild.SelectNodes("//FormatType");
            List<FormatCategory> fcategories = new List<FormatCategory>();
            // Parallel to fcategories: id j belongs to category j, used to route each Format by
            // its type attribute.
            List<string> fcategoriesIds = new List<string>();

            // All Formats is index 0, so SelectFormatCategory(0) at the end shows every routed
            // format.
            var catAll = new FormatCategory(TranslateHelper.Translate("All Formats"));
            FormatCategories.Add(catAll);

            for (int i = 0; i < xmlFormatTypes.Count; i++)
            {
                var catType = new FormatCategory(TranslateHelper.Translate(xmlFormatTypes[i].Attributes.GetNamedItem("name").Value));
                fcategories.Add(catType);
                fcategoriesIds.Add(xmlFormatTypes[i].Attributes.GetNamedItem("id").Value);
                this.FormatCategories.Add(catType);
            }


            var xmlFormats = xmldoc.FirstChild.SelectNodes("//Format");

            for (int i = 0; i < xmlFormats.Count; i++)
            {
                var fname = xmlFormats[i].Attributes.GetNamedItem("name").Value;
                var ftype = xmlFormats[i].Attributes.GetNamedItem("type").Value;
                var fext = xmlFormats[i].Attributes.GetNamedItem("extension").Value;
                // The Description child is optional; without it the description stays empty.
                var fdescNode = xmlFormats[i].SelectSingleNode("./Description");
                string fdesc = "";
                if (fdescNode != null)
                {
                    fdesc = TranslateHelper.Translate(fdescNode.InnerText.Trim());
                }

                // IndexOf takes the first match, so with duplicate ids the formats go to the first
                // such category. Example: ids [a, b] and type b give 1, so the format goes to the
                // second FormatType category and to All Formats.
                int findex = fcategoriesIds.IndexOf(ftype);
                if (findex >= 0)
                {
                    fcategories[findex].AddFormat(fname, fext, fdesc, catAll);
                }
            }

            // Categories switch on mouse enter; no click handler is attached.
            for (int i = 0; i < FormatCategories.Count; i++)
            {
                ucFormatCategoryLabel catLbl = new ucFormatCategoryLabel(FormatCategories[i].Title);
                fplFormatCategories.Controls.Add(catLbl);

                catLbl.MouseLeave += new EventHandler(fclbl_MouseLeave);
                catLbl.MouseEnter += new EventHandler(fclbl_MouseEnter);
            }

            SelectFormatCategory(0);
        }

        /// <summary>
        /// Builds four categories from a fixed list in code instead of the XML. Each AddFormat call
        /// is on catAll with a type category as the second target, so the format lands in both;
        /// "Same as Input (Default)" has an empty extension and sits only in All Formats. It adds
        /// to FormatCategories and the label panel without clearing them.
        /// </summary>
        void load_old(object sender, EventArgs e)
        {
            FormatCategory catAll = new FormatCategory(TranslateHelper.Translate("All Formats"));
            this.FormatCategories.Add(catAll);
            FormatCategory catUncompressed = new FormatCategory(TranslateHelper.Translate("Uncompressed"));
            this.FormatCategories.Add(catUncompressed);
            FormatCategory catLossyCompressed = new FormatCategory(TranslateHelper.Translate("Lossy compressed"));
            this.FormatCategories.Add(catLossyCompressed);
            FormatCategory catLosslessCompressed = new FormatCategory(TranslateHelper.Translate("Losslessly compressed"));
            this.FormatCategories.Add(catLosslessCompressed);


            string fName = TranslateHelper.Translate("Same as Input (Default)");
            string fExtension = "";
            string fDesc = TranslateHelper.Translate("");
            catAll.AddFormat(fName, fExtension, fDesc);

            fName = "MP3 - MPEG Layer 3 Audio";
            fDesc = TranslateHelper.Translate("Most common lossy format. Isn`t the most efficient lossy format but the most well-supported. #1 choice for lossy audio.");
            fExtension = "mp3";
            catAll.AddFormat(fName, fExtension, fDesc, catLossyCompressed);

            fName = "AAC - Advanced Audio Coding";
            fDesc = TranslateHelper.Translate("Lossy format similar to MP3, a bit more efficient. Used by Apple iTunes. Almost as widely compatible as MP3.");
            fExtension = "aac";
            catAll.AddFormat(fName, fExtension, fDesc, catLossyCompressed);

            fName = "OGG - Ogg Vorbis Audio";
            fDesc = TranslateHelper.Translate("Lossy format. Free and open source alternative to MP3 and AAC though much less supported and popular.");
            fExtension = "ogg";
            catAll.AddFormat(fName, fExtension, fDesc, catLossyCompressed);

            fName = "WMA - Windows Media Audio";
            fDesc = TranslateHelper.Translate("Microsoft`s own proprietary lossy format, similar to MP3 or AAC though not as well supported.");
            fExtension = "wma";
            catAll.AddFormat(fName, fExtension, fDesc, catLossyCompressed);

            fName = "OPUS - Opus Interactive Audio Codec";
            fDesc = TranslateHelper.Translate("");
            fExtension = "opus";
            catAll.AddFormat(fName, fExtension, fDesc, catLossyCompressed);



            fName = "FLAC - Free Lossless Audio Codec";
            fDesc = TranslateHelper.Translate("Most popular lossless format. Compressed, takes up a lot less space than WAV. Keeps audio quality same as the original. Free and open source.");
            fExtension = "flac";
            catAll.AddFormat(fName, fExtension, fDesc, catLosslessCompressed);

            fName = "ALAC - Apple Lossless Audio Codec";
            fDesc = TranslateHelper.Translate("Similar to FLAC. Fully supported by iTunes and iOS. Makes bigger files than FLAC.");
            fExtension = "m4a";
            catAll.AddFormat(fName, fExtension, fDesc, catLosslessCompressed);

            fName = "WV - Wavpack";
            fDesc = TranslateHelper.Translate("Lossless compression formnat for WAV audio files. Supports surround sound streams and high frequency sampling rates. Generally between 30% and 70% data reduction rate.");
            fExtension = "wv";
            catAll.AddFormat(fName, fExtension, fDesc, catLosslessCompressed);



            fName = "WAV - Waveform Audio";
            fDesc = TranslateHelper.Translate("Uncompressed. Exact copy of the original source audio. Universal. Takes up a lot of unnecessary space.");
            fExtension = "wav";
            catAll.AddFormat(fName, fExtension, fDesc, catUncompressed);

            fName = "AIFF - Audio Interchange File Format";
            fDesc = TranslateHelper.Translate("Uncompressed. Exact copy of the original source audio. Made by Apple. Takes up a lot of unnecessary space.");
            fExtension = "aiff";
            catAll.AddFormat(fName, fExtension, fDesc, catUncompressed);

            fName = "AU - SUN AU Format";
            fDesc = TranslateHelper.Translate("The standard audio file format used by Sun, Unix and Java. Audio PCM or compressed with the mu-law, a-law or G729 codecs.");
            fExtension = "au";
            catAll.AddFormat(fName, fExtension, fDesc, catUncompressed);
            string tstr = TranslateHelper.Translate("Audio compression format optimized for speech coding. Adopted as the standard speech codec by 3GPP in October 1999 and is now widely used in GSM and UMTS.");
            string tstr2 = TranslateHelper.Translate("Patented wideband speech audio coding standard developed based on Adaptive Multi-Rate encoding. Provides improved speech quality due to a wider speech bandwidth of 50–7000 Hz. Developed by Nokia and VoiceAge and it was first specified by 3GPP.");


            for (int i = 0; i < FormatCategories.Count; i++)
            {
                ucFormatCategoryLabel catLbl = new ucFormatCategoryLabel(FormatCategories[i].Title);
                fplFormatCategories.Controls.Add(catLbl);

                catLbl.MouseLeave += new EventHandler(fclbl_MouseLeave);
                catLbl.MouseEnter += new EventHandler(fclbl_MouseEnter);
            }

            SelectFormatCategory(0);
        }

        /// <summary>
        /// Shows a category without forcing a rebuild.
        /// </summary>
        void SelectFormatCategory(int category_index)
        {
            this.SelectFormatCategory(category_index, false);
        }

        /// <summary>
        /// Fills fplSelectFormat with one ucFormatLabel per format in list order, so label i
        /// matches Formats[i], then highlights the category label and marks the current output
        /// format. Layout is resumed in finally even if an index is out of range.
        /// </summary>
        void SelectFormatCategory(int category_index, bool refresh)
        {
            try
            {
                fplSelectFormat.SuspendLayout();

                // A category whose label already has the highlight colour is not rebuilt unless
                // refresh is set. The search box passes true because the Search Results contents
                // change while its label may stay highlighted.
                if (!this.fplFormatCategories.Controls[category_index].BackColor.ToArgb().Equals(SelectedCategoryColor.ToArgb()) | refresh)
                {
                    Module.DisposeControls(fplSelectFormat);
                    fplSelectFormat.Controls.Clear();
                    txtDesc.Text = "";

                    for (int i = 0; i < this.FormatCategories[category_index].Formats.Count; i++)
                    {
                        ucFormatLabel fLbl = new ucFormatLabel(this.FormatCategories[category_index].Formats[i].Title, this.FormatCategories[category_index].Formats[i].Description);
                        fplSelectFormat.Controls.Add(fLbl);
                        fLbl.MouseEnter += new EventHandler(flbl_MouseEnter);
                        fLbl.MouseLeave += new EventHandler(flbl_MouseLeave);
                        fLbl.Click += new EventHandler(flbl_Click);
                    }

                    // The hover handler sets the category highlight and turns the other labels
                    // white. When category_index differs from SelectedFormatCategoryInd, that
                    // handler calls this method again, so the list is built a second time before
                    // the next line runs.
                    fclbl_MouseEnter(fplFormatCategories.Controls[category_index], null);

                    SelectedFormatCategoryInd = category_index;

                    // Example: if SelectedOutputFormat is the third format's title, label 2 goes
                    // through the hover handler, which sets SelectedFormatTitle and the
                    // description, and then gets the steel-blue mark.
                    for (int i = 0; i < this.FormatCategories[category_index].Formats.Count; i++)
                    {
                        if (this.FormatCategories[category_index].Formats[i].Title == frmOutputFormat.Instance.SelectedOutputFormat)
                        {
                            flbl_MouseEnter(fplSelectFormat.Controls[i], null);
                            fplSelectFormat.Controls[i].BackColor = PreviousSelectedColor;
                        }
                    }


                }
            }
            finally
            {
                fplSelectFormat.ResumeLayout();
            }

        }

        /// <summary>
        /// SelectedFormatTitle comes from flbl_MouseEnter, which runs when the pointer enters the
        /// label before it can be clicked. FillEncoders receives the new title before
        /// SelectedOutputFormat is set to it.
        /// </summary>
        void flbl_Click(object sender, EventArgs e)
        {
            this.ParentForm.Visible = false;
            frmOutputFormat.Instance.FillEncoders(this.SelectedFormatTitle);
            frmOutputFormat.Instance.SelectedOutputFormat = this.SelectedFormatTitle;
        }



        /// <summary>
        /// If the hovered label is not already highlighted, it becomes the selected category and
        /// every other label turns white. SelectedFormatCategoryInd is set before
        /// SelectFormatCategory is called: that method calls back into this handler, which then
        /// finds the indexes equal and stops instead of recursing again.
        /// </summary>
        void fclbl_MouseEnter(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            if (!(ctrl.BackColor.ToArgb().Equals(SelectedCategoryColor.ToArgb())))
            {
                for (int i = 0; i < fplFormatCategories.Controls.Count; i++)
                {
                    if (fplFormatCategories.Controls[i] == ctrl)
                    {
                        if (SelectedFormatCategoryInd != i)
                        {
                            SelectedFormatCategoryInd = i;
                            this.SelectFormatCategory(SelectedFormatCategoryInd);
                            ctrl.BackColor = SelectedCategoryColor;
                        }
                    }
                    else
                    {
                        fplFormatCategories.Controls[i].BackColor = Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// Empty, so a category stays highlighted after the pointer leaves.
        /// </summary>
        void fclbl_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Restores white on leave, except on the label marked as the current output format.
        /// </summary>
        void flbl_MouseLeave(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            if (ctrl.BackColor != PreviousSelectedColor)
            {
                ctrl.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Colours the hovered format label, records its index and title, shows its description and
        /// turns the other labels white, keeping the current-output mark wherever it is. If the
        /// label already has the hover colour, only the focus change happens.
        /// </summary>
        void flbl_MouseEnter(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;

            if (!(ctrl.BackColor.ToArgb().Equals(SelectedColor.ToArgb())))
            {
                if (ctrl.BackColor != PreviousSelectedColor)
                {
                    ctrl.BackColor = SelectedColor;
                }

                for (int i = 0; i < fplSelectFormat.Controls.Count; i++)
                {
                    if (fplSelectFormat.Controls[i] == ctrl)
                    {
                        SelectedFormatInd = i;
                        try
                        {
                            // The lookup relies on the label index matching the format index in
                            // the shown category. If it throws, the exception is swallowed and the
                            // previous title and description stay.
                            SelectedFormatTitle = FormatCategories[SelectedFormatCategoryInd].Formats[SelectedFormatInd].Title;
                            txtDesc.Text = FormatCategories[SelectedFormatCategoryInd].Formats[SelectedFormatInd].Description;
                        }
                        catch { }
                    }
                    else
                    {
                        if (fplSelectFormat.Controls[i].BackColor != PreviousSelectedColor)
                        {
                            fplSelectFormat.Controls[i].BackColor = Color.White;
                        }
                    }

                }
            }

            fplSelectFormat.Focus();
        }

        /// <summary>
        /// Filters formats by title into a Search Results category kept as the last entry of
        /// FormatCategories. Matching lowercases the title and checks whether it contains the
        /// trimmed, lowercased text, so "  Fl" finds "FLAC - Free Lossless Audio Codec".
        /// </summary>
        private void txtSearchFormat_TextChanged(object sender, EventArgs e)
        {
            int oldCatInd = this.SelectedFormatCategoryInd;
            FormatCategory srCategory = null;

            string txt = this.txtSearchFormat.Text.ToLower();
            bool srcCatFound = false;
            for (int i = 0; i < this.FormatCategories.Count; i++)
            {
                // The title is compared in translated form, as it was created; an existing results
                // category is emptied and reused.
                if (FormatCategories[i].Title == TranslateHelper.Translate("Search Results"))
                {
                    FormatCategories[i].Formats.Clear();
                    srCategory = FormatCategories[i];
                    srcCatFound = true;
                    break;
                }
            }

            // Empty text shows the last category with a forced rebuild: the now empty Search
            // Results if it exists, otherwise the last XML category. Text of only spaces is not
            // empty here; it trims to "", which every title contains, so all formats are listed.
            if (this.txtSearchFormat.Text == string.Empty)
            {
                this.SelectFormatCategory(FormatCategories.Count - 1, true);
                // The rebuild can move focus to the format panel through flbl_MouseEnter, so focus
                // is returned for further typing.
                this.txtSearchFormat.Focus();
                return;
            }
            // Created once and appended to both the list and the label panel so their indexes stay
            // matched.
            if (!srcCatFound)
            {
                srCategory = new FormatCategory(TranslateHelper.Translate("Search Results"));
                this.FormatCategories.Add(srCategory);

                ucFormatCategoryLabel catLbl = new ucFormatCategoryLabel(FormatCategories[FormatCategories.Count - 1].Title);
                fplFormatCategories.Controls.Add(catLbl);

                catLbl.MouseLeave += new EventHandler(fclbl_MouseLeave);
                catLbl.MouseEnter += new EventHandler(fclbl_MouseEnter);
            }


            // Matches from the shown category come first, then those from the others in list
            // order. When Search Results itself is shown, its list was just cleared and this loop
            // adds nothing.
            for (int i = 0; i < this.FormatCategories[this.SelectedFormatCategoryInd].Formats.Count; i++)
            {
                if (this.FormatCategories[this.SelectedFormatCategoryInd].Formats[i].Title.ToLower().Contains(txt.Trim()))
                {
                    if (!(srCategory.ContainsFormat(this.FormatCategories[this.SelectedFormatCategoryInd].Formats[i].Title)))
                    {
                        srCategory.AddFormat(this.FormatCategories[this.SelectedFormatCategoryInd].Formats[i]);

                    }
                }
            }
            // Count - 1 skips Search Results, which is last. Titles already added are skipped, so
            // a format held both by All Formats and by its type category appears once. Formats are
            // added by reference, not copied.
            for (int i = 0; i < this.FormatCategories.Count - 1; i++)
            {
                if (i != this.SelectedFormatCategoryInd)
                {
                    for (int k = 0; k < this.FormatCategories[i].Formats.Count; k++)
                    {
                        if (this.FormatCategories[i].Formats[k].Title.ToLower().Contains(txt.Trim()))
                        {
                            if (!(srCategory.ContainsFormat(this.FormatCategories[i].Formats[k].Title)))
                            {
                                srCategory.AddFormat(this.FormatCategories[i].Formats[k]);

                            }
                        }
                    }
                }
            }

            // The refresh flag forces a rebuild even when the results label is already
            // highlighted.
            this.SelectFormatCategory(FormatCategories.Count - 1, true);
            this.txtSearchFormat.Focus();
        }

        /// <summary>
        /// Every time the control is shown, everything is rebuilt from the XML, so earlier search
        /// results and their label are gone.
        /// </summary>
        private void ucSelectFormat_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                Setup();
            }
        }
    }

    /// <summary>
    /// One MediaFormat object can sit in several categories, so a change to it shows in each of
    /// them.
    /// </summary>
    public class FormatCategory
    {
        public string Title = "";

        public List<MediaFormat> Formats = new List<MediaFormat>();

        public FormatCategory(string title)
        {
            Title = title;
        }
        /// <summary>
        /// Exact, case-sensitive title match, checked in list order.
        /// </summary>
        public bool ContainsFormat(string title)
        {
            for (int i = 0; i < Formats.Count; i++)
            {
                if (Formats[i].Title == title)
                {
                    return true;
                }
            }
            return false;
        }
        public void AddFormat(string title, string extension, string description)
        {
            MediaFormat fl = new MediaFormat(title, extension, description);
            Formats.Add(fl);
        }
        /// <summary>
        /// Creates one MediaFormat and adds it to this list and to the given category, which share
        /// the object.
        /// </summary>
        public void AddFormat(string title, string extension, string description, FormatCategory format_category_add_also)
        {
            MediaFormat fl = new MediaFormat(title, extension, description);
            Formats.Add(fl);
            format_category_add_also.Formats.Add(fl);
        }

        /// <summary>
        /// Adds the given object as is, without a duplicate check; the search code checks
        /// ContainsFormat first.
        /// </summary>
        public void AddFormat(MediaFormat format)
        {
            Formats.Add(format);
        }
        /// <summary>
        /// Returns the first format whose extension matches, ignoring case, or null if none; the
        /// extension must not be null.
        /// </summary>
        public MediaFormat GetMediaFormat(string extension)
        {
            for (int i = 0; i < Formats.Count; i++)
            {
                if (Formats[i].Extension.ToLower() == extension.ToLower())
                {
                    return Formats[i];
                }
            }
            return null;
        }
    }

    public class MediaFormat
    {
        public string Title = "";
        public string Extension = "";
        public string Description = "";
        public MediaFormat(string title, string extension, string description)
        {
            Title = title;
            Extension = extension;
            Description = description;
        }
    }
}
