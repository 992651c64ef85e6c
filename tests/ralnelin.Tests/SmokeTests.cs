using Xunit;
namespace ralnelin.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Runs() { Assert.Equal("Информация", cConst.GetCaptionText(27)); }
    }
}
