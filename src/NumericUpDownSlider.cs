/*
 * Keeps a NumericUpDown and a TrackBar in step. The box holds the real value and limits, and the
 * bar mirrors them scaled by BarScale. A bar move goes through the box, so ValueChanged fires from
 * one place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// A NumericUpDown with a TrackBar beside it that move together. The TrackBar works in whole
    /// steps of the last decimal place, so 1.5 with one decimal place is 15 on the bar.
    /// </summary>
    public partial class NumericUpDownSlider : UserControl
    {
        private NumericUpDown nud = new NumericUpDown();
        private TrackBar tb = new TrackBar();
        public event EventHandler ValueChanged;

        public NumericUpDownSlider()
        {
            nud.Dock = DockStyle.Right;
            nud.Width = 55;
            tb.Dock = DockStyle.Fill;
            tb.AutoSize = false;
            tb.TickStyle = TickStyle.None;
            Controls.Add(tb);
            Controls.Add(nud);
            nud.ValueChanged += delegate(object sender, EventArgs e)
            {
                // Setting tb.Value from code raises no Scroll event, so this cannot loop back.
                tb.Value = ToBar(nud.Value);
                if (ValueChanged != null) ValueChanged(this, e);
            };
            // Bar 15 at one decimal place gives 1.5. The box then raises ValueChanged, which
            // re-syncs the bar and notifies listeners.
            tb.Scroll += delegate(object sender, EventArgs e) { nud.Value = tb.Value / BarScale; };
        }

        /// <summary>
        /// This is 10 to the power of DecimalPlaces: 0 places gives 1, 2 places gives 100.
        /// </summary>
        private decimal BarScale { get { return (decimal)Math.Pow(10, nud.DecimalPlaces); } }

        /// <summary>
        /// The cast truncates toward zero, so 1.57 at one place becomes 15.
        /// </summary>
        private int ToBar(decimal value) { return (int)(value * BarScale); }

        public int DecimalPlaces
        {
            get { return nud.DecimalPlaces; }
            // The bar range and position are rescaled, so 0..10 at one place becomes 0..100 on the
            // bar.
            set { nud.DecimalPlaces = value; tb.SetRange(ToBar(nud.Minimum), ToBar(nud.Maximum)); tb.Value = ToBar(nud.Value); }
        }

        public decimal Minimum
        {
            get { return nud.Minimum; }
            set { nud.Minimum = value; tb.Minimum = ToBar(value); }
        }

        public decimal Maximum
        {
            get { return nud.Maximum; }
            set { nud.Maximum = value; tb.Maximum = ToBar(value); }
        }

        public decimal Value
        {
            get { return nud.Value; }
            set { nud.Value = value; }
        }
    }
}
