using System.Collections.Generic;

namespace SimpleMP3Cutter
{
    /// <summary>
    /// One option of an encoder or muxer as FFmpeg's full help lists it.
    /// </summary>
    public class EncoderMuxerParameter
    {
        public enum valueTypeEnum { flagType, intCmbType, intType, stringType, floatType, doubleType, FFMpegFlagType }

        public string parameter = "";
        public string from = "";
        public string to = "";
        public string sdefault = "";
        public string flagParameter = "";
        public List<int> intCmbValues = new List<int>();
        public valueTypeEnum valueType = valueTypeEnum.stringType;
    }
}
