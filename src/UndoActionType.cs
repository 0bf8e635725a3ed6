/*
 * Sixteen values, numbered in order from Cut as 0 to Silence as 15.
 */
namespace SimpleMP3Cutter
{
    public enum UndoActionType { Cut, Delete, Import_Audio, Paste, SelectionToSilence, GenerateSilence, Trim, Move, Effect, FadeIn, FadeOut, CrossFade, SetVolume, Record, MixAudio, Silence }
}
