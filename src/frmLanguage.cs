using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimpleMP3Cutter
{
    public partial class frmLanguage : CustomForm
    {
        public static List<string> LangCodes = new List<string>();
        public static List<string> LangDesc = new List<string>();
        public static List<System.Drawing.Image> LangImg = new List<System.Drawing.Image>();
        public static void SetLanguage() { }
    }
}
