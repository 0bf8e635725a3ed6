namespace SimpleMP3Cutter
{
    public class UpdateHelper
    {
        public static void InitializeCheckVersionWeek() { }
    }
}
