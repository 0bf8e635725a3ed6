/*
 * Pairs displayed text with an integer; ToString returns Text for display.
 */
namespace SimpleMP3Cutter
{
    public class ComboBoxItemTextValue
    {
        public string Text = "";
        public int Value = 0;

        public override string ToString()
        {
            return Text;
        }
    }
}
