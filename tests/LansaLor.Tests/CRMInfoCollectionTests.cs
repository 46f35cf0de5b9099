/*
 * Checks that starting the asynchronous HDTV options request raises its completed event, whose
 * rows match the data file once each is rendered as name plus two-decimal invariant price.
 */
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using LansaLor.CRMInfoCollection;
using Xunit;

namespace LansaLor.Tests
{
    public class CRMInfoCollectionTests
    {
        [Fact]
        public async Task GetLatestHDTVOptionsAsyncRaisesCompletedWithTheRows()
        {
            var rows = App.DataFileRows().ToList();
            var completed = new TaskCompletionSource<GetLatestHDTVOptionsCompletedEventArgs>();
            var crm = new CRMInfoCollection.CRMInfoCollection();
            crm.GetLatestHDTVOptionsCompleted += (sender, e) => completed.SetResult(e);

            crm.GetLatestHDTVOptionsAsync();

            // WhenAny returns the delay after 30 seconds if the event never fires, so the test
            // fails instead of hanging on the await below.
            Assert.Same(completed.Task, await Task.WhenAny(completed.Task, Task.Delay(30000)));
            Assert.Equal(rows, (await completed.Task).Result.Select(o => o.DisplayProductName + " " + o.Price.ToString("0.00", CultureInfo.InvariantCulture)));
        }
    }
}
