using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SimpleMP3Cutter.Tests
{
    public class StartTests
    {
        [Fact]
        public void TimeStringsRoundTripAsTheTimeBoxesUseThem()
        {
            Assert.Equal("00:03:25.470", TimeUpDownControl.MsecsToString(205470));
            Assert.Equal(205470, TimeUpDownControl.StringToMsecs("00:03:25.47"));
            Assert.Equal(205470, TimeUpDownControl.StringToMsecs("00:03:25.470"));
            Assert.Equal(61500, TimeUpDownControl.StringToMsecs("(01:01.5)"));
            Assert.Equal(1500, TimeUpDownControl.StringToMsecs("01.5"));
            Assert.Equal("1.5", TimeUpDownControl.MsecsToSecsString(1500));
            Assert.Equal(12346, TimeUpDownControl.StringSecsToMsecs("12.3456"));
        }
    }
}
