namespace SimpleMP3Cutter
{
    /// <summary>
    /// The play position in milliseconds within Minimum..Maximum. The value is set before a new
    /// range at times, so it is kept inside the range instead of refused.
    /// </summary>
    public class MsPositionControl
    {
        public int Minimum = 0;
        public int Maximum = 0;
        private int _Value = 0;

        public int Value
        {
            get { return _Value; }
            set { _Value = value < Minimum ? Minimum : (value > Maximum ? Maximum : value); }
        }
    }
}
