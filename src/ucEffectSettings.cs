using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// Base of the effect settings panels shown in frmEffect: one row per setting, a caption on
    /// the left and its control on the right. Every control is a direct child of the panel,
    /// because frmEffect.ShowEffect hooks only those to refresh the arguments box.
    /// </summary>
    public class ucEffectSettings : UserControl
    {
        private int NextTop = 9;

        public ucEffectSettings()
        {
            this.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.Size = new Size(412, 20);
        }

        /// <summary>
        /// Puts the control on a new row below the previous one, with its caption on the left.
        /// A null caption gives the control the whole row (check boxes).
        /// </summary>
        protected T AddRow<T>(string caption, T c) where T : Control
        {
            if (caption != null)
            {
                this.Controls.Add(new Label() { AutoSize = true, BackColor = Color.Transparent, Text = TranslateHelper.Translate(caption) + " :", Location = new Point(21, NextTop + 3) });
                c.Location = new Point(190, NextTop);
            }
            else
            {
                c.Location = new Point(21, NextTop);
            }
            this.Controls.Add(c);
            NextTop += 34;
            this.Height = NextTop + 6;
            return c;
        }

        protected NumericUpDown AddNumeric(string caption, decimal min, decimal max, decimal value, int decimals)
        {
            return AddRow(caption, new NumericUpDown() { Minimum = min, Maximum = max, DecimalPlaces = decimals, Value = value, Width = 104 });
        }

        /// <summary>
        /// A drop-down list of translated texts, the first one selected.
        /// </summary>
        protected ComboBox AddCombo(string caption, params string[] texts)
        {
            ComboBox cmb = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 210 };
            foreach (string text in texts)
            {
                cmb.Items.Add(TranslateHelper.Translate(text));
            }
            cmb.SelectedIndex = 0;
            return AddRow(caption, cmb);
        }

        /// <summary>
        /// The filter-width type box, with the codes of ucEqualizerDetails.GetWidthType.
        /// </summary>
        protected ComboBox AddWidthType()
        {
            ComboBox cmb = AddRow("Width Type", new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 210 });
            ucEqualizerDetails.FillWidthTypes(cmb, "q");
            return cmb;
        }

        protected CheckBox AddCheck(string caption)
        {
            return AddRow(null, new CheckBox() { AutoSize = true, BackColor = Color.Transparent, Text = TranslateHelper.Translate(caption) });
        }
    }
}
