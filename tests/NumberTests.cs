using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SoltaLix.Utilities.Tests
{
    public class NumberTests
    {
        [Fact]
        public void UserRightsReadsHexCodeMostSignificantBitFirst()
        {
            Assert.Equal(new[] { true, false, true, true }, UserRightsMgmt.UserRights("B"));
            Assert.Equal(new[] { false, false, true, true }, UserRightsMgmt.UserRights("3"));
        }
    }
}
