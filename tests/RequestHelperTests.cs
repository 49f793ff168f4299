using System;
using System.Collections.Generic;
using System.Linq;
using DataModels;
using PSClient_final;
using Xunit;

namespace Tests
{
    [Collection("server")]
    public class RequestHelperTests
    {
        private readonly ServerFixture server;
        /// <summary>
        /// xUnit creates the class per test, so each test has its own RequestHelper.
        /// </summary>
        private readonly RequestHelper request = new RequestHelper();

        public RequestHelperTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void ARepairSentAsMainSendsItComesBackWithAnOrderNumber()
        {
            // The values go positionally to an AddRepairDTO constructor. There are eight, in this
            // order, with orgId last.
            var result = request.ConnectServer<Result<object>>("repair/addRepair", typeof(AddRepairDTO), typeof(Result<object>), server.URL,
                new object[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "PC-REPAIR-1", 1, "无法开机", "13812345678", "开机黑屏", 1, "ORG0001" });

            // Code "2005001" marks a repair added, and data carries its order number.
            Assert.Equal("2005001", result.code);
            Assert.False(string.IsNullOrEmpty(result.data as string));
        }

        [Fact]
        public void EachProblemTypeOfARepairHasAnIdOfItsOwn()
        {
            // A duplicated value would give two problem types the same id.
            int[] ids = Enum.GetValues(typeof(ProblemEnum)).Cast<int>().ToArray();

            Assert.Equal(ids.Length, ids.Distinct().Count());
        }

        [Fact]
        public void ADriverQueryReturnsTheCatalogueEntriesOfItsTypeAndName()
        {
            var result = request.ConnectServer<Result<List<DriveReturn>>>("driver/getNewDriverVersion", typeof(DriveSend), typeof(Result<DriveReturn>), server.URL,
                new object[] { "Realtek High Definition Audio", "声卡", "6.0.9239.1" });

            // The server returns every catalogue entry, the current version included. Dropping
            // older ones is left to ChooseItem.
            Assert.Equal(new[] { "6.0.9500.1", "6.0.9239.1" }, result.data.ConvertAll(d => d.driverVersion));
            // Download links are built from the server URL, so they must point back at this
            // fixture.
            Assert.All(result.data, d => Assert.StartsWith(server.URL + "drivers/", d.driverurl));
        }

        [Fact]
        public void TheProcessListIsTakenAsSendProgressSendsIt()
        {
            // GetAllProgress yields comma-separated process names, and the test's own process must
            // be among them.
            string processes = new function().GetAllProgress();

            var result = request.ConnectServer<Result<object>>("uploadProgress/uploadProgress", typeof(DataModel.ProcessesItem), typeof(Result<object>), server.URL,
                new object[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "PC-PROC-1", processes });

            Assert.Contains(System.Diagnostics.Process.GetCurrentProcess().ProcessName, processes.Split(','));
            Assert.Equal("2002000", result.code);
        }

        [Fact]
        public void ArgumentsThatFitNoConstructorThrowAndPostNothing()
        {
            // the seven values MainⅡ sent before orgId was added
            object[] withoutOrg = { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "PC-REPAIR-2", 1, "无法开机", "13812345678", "开机黑屏", 1 };
            // No constructor takes seven values, so this throws before any request is built.
            // ThrowsAny also accepts derived exception types.
            Assert.ThrowsAny<MissingMethodException>(() =>
                request.ConnectServer<Result<object>>("repair/addRepair", typeof(AddRepairDTO), typeof(Result<object>), server.URL, withoutOrg));

            // the PC has no open repair yet, so nothing reached the server
            var result = request.ConnectServer<Result<object>>("repair/addRepair", typeof(AddRepairDTO), typeof(Result<object>), server.URL,
                new object[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "PC-REPAIR-2", 1, "无法开机", "13812345678", "开机黑屏", 1, "ORG0001" });
            Assert.Equal("2005001", result.code);
        }
    }
}
