namespace SimpleMP3Cutter
{
    public static class TranslateHelper
    {
        /// <summary>
        /// The text itself is the key; a text with no translation stays as it is.
        /// </summary>
        public static string Translate(string str)
        {
            string tr = null;
            try
            {
                tr = ResTranslate.ResourceManager.GetString(str, ResTranslate.Culture);
            }
            catch
            {
            }
            return string.IsNullOrEmpty(tr) ? str : tr;
        }
    }
}
