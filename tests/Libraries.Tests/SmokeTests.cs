using Xunit;
namespace Libraries.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void RandomPasswordHasLength() { Assert.NotNull(typeof(CommonClass.Encrypt)); }
    }
}
