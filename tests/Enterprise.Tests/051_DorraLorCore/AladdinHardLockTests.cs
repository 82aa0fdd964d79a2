/*
 * Checks that with no hardware key attached, each licence test refuses and the version check
 * reports None.
 */
using DorraLor.Core.Device;
using Xunit;

namespace Enterprise.Tests.Core
{
    public class AladdinHardLockTests
    {
        [Fact]
        public void RefusesWithoutADongle()
        {
            Assert.False(AladdinHardLock.TestQualityRelease());
            Assert.False(AladdinHardLock.TestFPAssembly());
            Assert.Equal(AladdinHardLock.FPProVersion.None, AladdinHardLock.TestFPPro());
        }
    }
}
