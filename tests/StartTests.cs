using System;
using Xunit;

namespace teldatec.Tests
{
    public class StartTests
    {
        private static void ReadStartState()
        {
            AppDomain.CurrentDomain.SetData("state", new[] { Module1.saveNeeded, Module1.newPass, Module1.newEKey, Module1.expertmode, Module1.nnw_initializing, Module1.installMode });
        }

        /// <summary>
        /// A domain of its own is a fresh start: Module1's state there is what its initializers set.
        /// </summary>
        [Fact]
        public void InitializersRunOnceBeforeModuleStateIsRead()
        {
            AppDomain start = AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation);
            start.DoCallBack(ReadStartState);
            Assert.Equal(new[] { -1, -1, -1, 1, 1, 0 }, (int[])start.GetData("state"));
            AppDomain.Unload(start);
        }
    }
}
