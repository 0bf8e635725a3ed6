/*
 * Builds an equalizer panel whose EqualizerSlider children are track bars on 0..GainWidth, where a
 * gain is the position minus ZeroGainPos. Load adds a ucEqualizerDetails control and min/max text
 * boxes, runs the details control's frequency button handler, then lines things up with the first
 * slider's bottom edge. Leaving either text box runs UpdateSlidersMinMax, which checks the new
 * range and moves each slider so it keeps its gain. GetArgs turns every nonzero slider into one
 * entry of a comma-joined filter string. Child controls are found by Name, so the names set on
 * load must match those lookups.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public class ucEqualizer : UserControl
    {
        #region ucEqualizer implementation
        public int previous_left = 0;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Number of steps in the range; with -12..12 it is 24, and UpdateSlidersMinMax makes it
        /// each slider's Maximum, so positions run 0..24.
        /// </summary>
        public int GainWidth { get { return MaxGain - MinGain; } }
        /// <summary>
        /// Slider position that stands for 0 dB, counting from MinGain at position 0. With -12..12
        /// it is 12. When the range excludes 0 it lies off the slider: with 3..9 it is -3.
        /// </summary>
        public int ZeroGainPos
        {
            get
            {
                int nPos = 0;
                // When 0 is in range the loop stops after 0 - MinGain steps, so both exits give
                // -MinGain; with -12..12 the loop returns 12.
                for (int n = MinGain; n <= MaxGain; n++)
                {
                    if (n == 0)
                        return nPos;
                    ++nPos;
                }
                return -MinGain;
            }
        }

        /// <summary>
        /// The committed range; only UpdateSlidersMinMax changes it, after its range checks, and
        /// the text boxes are reset from it whenever input is rejected.
        /// </summary>
        private int MinGain = -12;
        private int MaxGain = 12;

        public ucEqualizer()
        {
            InitializeComponent();
        }


        private void txtmax_Validated(object sender, EventArgs e)
        {
            UpdateSlidersMinMax();
        }

        /// <summary>
        /// True only when both boxes parse and differ from the committed range; a box not found, or
        /// text that does not parse such as a lone minus, throws and is caught as false.
        /// </summary>
        public bool MinMaxHasChanged
        {
            get
            {
                TextBox txtmax = null;
                try
                {
                    TextBox txtmin = (this.Controls["txtmin"] as TextBox);
                    txtmax = (this.Controls["txtmax"] as TextBox);
                    int newmin = int.Parse(txtmin.Text);
                    int newmax = int.Parse(txtmax.Text);
                    return newmin != MinGain || newmax != MaxGain;
                }
                catch
                {
                    return false;
                }
            }
        }

        public void UpdateSlidersMinMax()
        {
            TextBox txtmin = null;
            TextBox txtmax = null;
                
            try
            {
                txtmin = (this.Controls["txtmin"] as TextBox);
                txtmax = (this.Controls["txtmax"] as TextBox);
                // Read before MinGain changes, so each slider's gain is computed against the old
                // zero position.
                int tmpZeroGainPos = ZeroGainPos;
                int newMin = int.Parse(txtmin.Text);
                int newMax = int.Parse(txtmax.Text);

                if (newMax <= newMin)
                {
                    Module.ShowMessage("Error. Invalid minimum and maximum Gain values !");
                    txtmin.Text = MinGain.ToString();
                    txtmax.Text = MaxGain.ToString();
                    return;
                }

                // Every slider's gain must fit in the new range before anything changes. Otherwise
                // the range and the sliders stay as they are.
                foreach (Control c in this.Controls)
                {
                    EqualizerSlider eqs = c as EqualizerSlider;
                    if (eqs != null && (eqs.tbGain.Value - tmpZeroGainPos < newMin || eqs.tbGain.Value - tmpZeroGainPos > newMax))
                    {
                        Module.ShowMessage("Minimum Gain and Maximum Gain is less or greater than Slider Value !");
                        txtmin.Text = MinGain.ToString();
                        txtmax.Text = MaxGain.ToString();
                        return;
                    }
                }

                MinGain = newMin;
                MaxGain = newMax;
                foreach (Control c in this.Controls)
                {
                    EqualizerSlider eqs = c as EqualizerSlider;
                    if (eqs != null)
                    {
                        // Worked case: -12..12 has its zero at 12, so a slider at 15 holds gain 3;
                        // after switching to -6..6 the zero is 6 and the slider moves to 9 of 12.
                        int gain = eqs.tbGain.Value - tmpZeroGainPos;
                        // The position is zeroed before the bounds are reset, so the new Maximum
                        // and Minimum are applied from a position inside both ranges; the gain was
                        // saved just above.
                        eqs.tbGain.Value = 0;
                        eqs.tbGain.Maximum = GainWidth;
                        eqs.tbGain.Minimum = 0;         
                        int newPos = gain + ZeroGainPos;
                        if (newPos < eqs.tbGain.Minimum || newPos > eqs.tbGain.Maximum)
                        {
                            Module.ShowMessage("Minimum Gain and Maximum Gain is less or greater than Slider Value !");
                            return;
                        }
                        eqs.tbGain.Value = gain + ZeroGainPos;
                        // Setting Value in code does not raise Scroll, so the handler is called
                        // directly to let the slider react to its new position.
                        eqs.tbGain_Scroll(null, null);
                    }
                }
            }
            catch
            {
                // Parse failures and boxes not found end here; whichever boxes were found get the
                // committed range back.
                Module.ShowMessage("Error. Invalid minimum and maximum Gain values !");
                if (txtmin != null)
                    txtmin.Text = MinGain.ToString();
                if (txtmax != null)
                    txtmax.Text = MaxGain.ToString();
            }
        }

        /// <summary>
        /// Filters keys for both gain boxes: dot, backspace (code 8) and digits pass, a minus
        /// passes only with the caret at the start, and any other key is marked handled so it is
        /// dropped.
        /// </summary>
        private void txtmax_KeyPress(object sender, KeyPressEventArgs e)
        {
            int nKey = e.KeyChar;
            TextBox t = sender as TextBox;
            if (nKey == '.' || nKey == 8)
                return;

            if (e.KeyChar == '-')
            {
                if (t.SelectionStart != 0)
                {
                    e.Handled = true;
                }
                else
                    return;
            }

            if (!char.IsNumber(e.KeyChar) && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        private void txtmax_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Joins one entry per slider whose gain is not 0, in Controls order. A 100 Hz slider at
        /// gain 3 gives equalizer=f=100:g=3 followed by the width and width type from the details
        /// control, while a slider with Hz -1 at gain 3 gives volume=volume=3dB. If every gain is 0
        /// the result is empty.
        /// </summary>
        public string GetArgs()
        {            
            // Found by the Name set in ucEqualizer_Load, so this needs the control to have loaded
            // first.
            ucEqualizerDetails details = (this.Controls["ucEqualizerDetails"] as ucEqualizerDetails);            
            string width = Module.DecimalToString (details.nudWidth.Value);
            string width_type = details.GetWidthType();
            string filters = "";
            // generate filter for equalizer
            foreach (Control c in this.Controls)
            {
                EqualizerSlider eqs = c as EqualizerSlider;
                if (eqs != null)
                {
                    if (eqs.GainValue != 0)
                    {
                        if (!string.IsNullOrEmpty (filters))
                            filters += ",";
                        if (eqs.Hz != -1)                        
                            filters += "equalizer=f=" + eqs.Hz.ToString() + ":g=" + eqs.GainValue.ToString() + ":w=" + width + ":width_type=" + width_type;                        
                        else
                            filters += "volume=volume=" + eqs.GainValue.ToString() + "dB";
                    }

                }
            }
            
            return filters;
        }

        /// <summary>
        /// Order matters: the details control and text boxes are added before the details frequency
        /// handler runs, and layout is done afterwards from whatever EqualizerSlider is then first
        /// in Controls.
        /// </summary>
        private void ucEqualizer_Load(object sender, EventArgs e)
        {
            ucEqualizerDetails details = new ucEqualizerDetails();           
            details.Name = "ucEqualizerDetails";
            details.ucEqualizerOwner = this;
            this.Controls.Add(details);
            TextBox tmax = new TextBox();
            tmax.Text = MaxGain.ToString();
            this.Controls.Add(tmax);
            tmax.Width = 48;
            tmax.TextChanged += new System.EventHandler(this.txtmax_TextChanged);
            tmax.KeyPress += new KeyPressEventHandler(txtmax_KeyPress);
            tmax.Validated += new EventHandler(this.txtmax_Validated);            
            // These names are the keys that MinMaxHasChanged and UpdateSlidersMinMax use to find
            // the boxes.
            tmax.Name = "txtmax";
            Label lmax = new Label();
            lmax.Name = "lblmax";
            lmax.Text = "dB";
            lmax.AutoSize = true;
            this.Controls.Add(lmax);
            TextBox tmin = new TextBox();           
            tmin.Text = MinGain.ToString();
            this.Controls.Add(tmin);
            tmin.Width = 48;
            tmin.TextChanged += new System.EventHandler(this.txtmax_TextChanged);
            tmin.KeyPress += new KeyPressEventHandler(txtmax_KeyPress);
            tmin.Validated += new EventHandler(this.txtmax_Validated);
            tmin.Name = "txtmin";            

            Label labelmin = new Label();
            labelmin.Text = "dB";
            labelmin.AutoSize = true;
            this.Controls.Add(labelmin);
            labelmin.Name = "lblmin";
            details.btnMoreLessFrequencies_Click(null, null);
            // Stays 0 if no EqualizerSlider is present, which puts the details control at the top.
            int sliderBottom = 0;
            foreach (Control c in this.Controls)
                if (c is EqualizerSlider)
                {
                    sliderBottom = c.Top + c.Height;
                    break;
                }

            details.Left = 0;
            details.Top = sliderBottom;
            // The min box's bottom lines up with the slider's bottom edge, and its dB label gets
            // the same top.
            tmin.Top = sliderBottom-tmin.Height;
            labelmin.Top = tmin.Top;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // ucEqualizer
            // 
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ucEqualizer";
            this.Size = new System.Drawing.Size(0, 0);
            this.Load += new System.EventHandler(this.ucEqualizer_Load);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
