using System.Collections.Generic;
using DataModels;
using PSClient_final;
using Xunit;

namespace Tests
{
    public class FunctionTests
    {
        static DriveReturn Driver(string version)
        {
            return new DriveReturn { driverVersion = version, driverName = "Realtek High Definition Audio" };
        }

        [Fact]
        public void ChooseItemKeepsNewerVersionsNewestFirst()
        {
            // ChooseItem keeps only versions newer than the current one, newest first, so the
            // current "6.0.9239.1" and the older "6.0.9100.1" drop out. "9300.12" ranks below
            // "9500.1" because each dotted part compares as a whole number.
            var list = new List<DriveReturn> { Driver("6.0.9239.1"), Driver("6.0.9500.1"), Driver("6.0.9100.1"), Driver("6.0.9300.12") };

            var chosen = new function().ChooseItem(list, "6.0.9239.1");

            Assert.Equal(new[] { "6.0.9500.1", "6.0.9300.12" }, chosen.ConvertAll(d => d.driverVersion));
        }

        [Fact]
        public void ChooseItemComparesDottedVersionsAsNumbers()
        {
            // "9.10" must rank above "9.9" because 10 > 9 in the second part. A plain string
            // comparison would put it below.
            var chosen = new function().ChooseItem(new List<DriveReturn> { Driver("9.10"), Driver("10.0"), Driver("9.9") }, "9.9");

            Assert.Equal(new[] { "10.0", "9.10" }, chosen.ConvertAll(d => d.driverVersion));
        }

        [Fact]
        public void ChooseItemOfNoListIsEmpty()
        {
            // A null list yields an empty result, not an exception.
            Assert.Empty(new function().ChooseItem(null, "1.0"));
        }
    }
}
