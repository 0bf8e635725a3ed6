/*
 * Two license message kinds: expired, or some days still remaining.
 */
namespace SimpleMP3Cutter
{
    public enum DisplayMessageType1 { License_Expired, License_N_Days_Remaining }
}
