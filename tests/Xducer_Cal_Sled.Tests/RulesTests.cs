using Xunit;

namespace Xducer_Cal_Sled.Tests
{
    public class CommonTests
    {
        [Fact]
        public void ConvertsUnits()
        {
            cCommon common = new cCommon(cLanguage.LanguageSelection.LS_ENGLISH);
            Assert.Equal(6.894757, common.ConvertUnits(1, 1, 22), 6);
        }
    }
}
