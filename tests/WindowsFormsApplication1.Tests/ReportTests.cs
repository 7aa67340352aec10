/*
 * Checks that CachedTotalSheet.CreateReport returns a new TotalSheet on each call, sited like the
 * cached component that was added to a container.
 */
using System.ComponentModel;
using WindowsFormsApplication1.Report;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class ReportTests
    {
        [Fact]
        public void CreateReportHandsOutANewTotalSheetSitedLikeTheComponent()
        {
            Container container = new Container();
            CachedTotalSheet cached = new CachedTotalSheet();
            container.Add(cached);

            TotalSheet first = Assert.IsType<TotalSheet>(cached.CreateReport());
            Assert.Same(cached.Site, first.Site);
            Assert.NotSame(first, cached.CreateReport());
        }
    }
}
