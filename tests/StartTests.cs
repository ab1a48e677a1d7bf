using Xunit;

namespace teldatec.Tests
{
    public class StartTests
    {
        [Fact]
        public void InitializersRunOnceBeforeModuleStateIsRead()
        {
            Assert.Equal(-1, Module1.saveNeeded);
            Assert.Equal(-1, Module1.newPass);
            Assert.Equal(-1, Module1.newEKey);
            Assert.Equal(1, Module1.expertmode);
            Assert.Equal(1, Module1.nnw_initializing);
            Assert.Equal(0, Module1.installMode);
        }
    }
}
