using System.Linq;
using System.Threading.Tasks;
using ClockTester.Properties;
using Xunit;

// The test classes share Settings.Default and Cognex's statics, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClockTester.Tests
{
    /// <summary>
    /// Cognex keeps its connection, group and last-read values in statics, so these run in one
    /// class, one after another.
    /// </summary>
    public class CognexTests
    {
        [Fact]
        public void ReadValuesTakesEachItemByPositionAndKeepsAllWithoutAGroup()
        {
            FakeGroup group = new FakeGroup(11);
            group.At(2).Value = "JobA";
            group.At(4).Value = 4;
            group.At(5).Value = 5;
            group.At(6).Value = 6;
            group.At(7).Value = 7;
            // Counters run past 32767 in a day's production.
            group.At(9).Value = 40000;
            OpcProxy.Set("m_oGroup", group);
            // Online, completed and part found are each read once as the only true item.
            foreach (int truePosition in new[] { 3, 8, 10 })
            {
                group.At(3).Value = truePosition == 3;
                group.At(8).Value = truePosition == 8;
                group.At(10).Value = truePosition == 10;
                new Cognex().readValues();
                Assert.Equal(truePosition == 3, Cognex.jobOnline);
                Assert.Equal(truePosition == 8, Cognex.jobCompleted);
                Assert.Equal(truePosition == 10, Cognex.partFound);
            }
            Assert.Equal("JobA", Cognex.jobName);
            Assert.Equal(new[] { 4, 5, 6, 7, 40000 },
                new[] { Cognex.jobPass, Cognex.jobFail, Cognex.jobPassCount, Cognex.jobFailCount, Cognex.jobCount });

            OpcProxy.Set("m_oGroup", null);
            new Cognex().readValues();
            Assert.Equal("JobA", Cognex.jobName);
            Assert.True(Cognex.partFound);
            Assert.Equal(new[] { 4, 5, 6, 7, 40000 },
                new[] { Cognex.jobPass, Cognex.jobFail, Cognex.jobPassCount, Cognex.jobFailCount, Cognex.jobCount });
        }

        [Fact]
        public async Task RunVisionProfileTriggersWaitsForTheNextInspectionAndPassesOnlyOnOne()
        {
            foreach (int pass in new[] { 1, 2 })
            {
                // readValues reads the job name first, so each of its passes is one tick of the
                // camera. The inspection ends on the third pass after the trigger; until then
                // Job.Pass still holds the opposite of the coming result.
                FakeGroup group = new FakeGroup(11);
                int count = 5;
                int passesAfterTrigger = 0;
                group.At(2).OnRead = () =>
                {
                    if (group.At(1).Written.Count > 0 && ++passesAfterTrigger == 3)
                    {
                        count = 6;
                    }
                    return "JobA";
                };
                group.At(4).OnRead = () => count > 5 ? pass : (pass == 1 ? 0 : 1);
                group.At(9).OnRead = () => count;
                OpcProxy.Set("m_oGroup", group);

                Assert.Equal(pass == 1, new Cognex().runVisionProfile());
                Assert.Equal(new object[] { "8" }, group.At(1).Written);
                Assert.Equal(6, Cognex.jobCount);
            }

            // A camera that never finishes the inspection fails the check after the timeout,
            // whatever Job.Pass still holds from the last one.
            FakeGroup idle = new FakeGroup(11);
            idle.At(2).Value = "JobA";
            idle.At(4).Value = 1;
            idle.At(9).Value = 5;
            OpcProxy.Set("m_oGroup", idle);
            Task<bool> run = Task.Run(() => new Cognex().runVisionProfile());
            Assert.Same(run, await Task.WhenAny(run, Task.Delay(3 * Cognex.INSPECTION_TIMEOUT)));
            Assert.False(await run);
        }

        [Fact]
        public void LoadJobAndTriggerEventWriteOnlyToWritableItems()
        {
            // Access rights: 1 readable only, 2 writable only.
            foreach (int rights in new[] { 1, 2 })
            {
                FakeGroup group = new FakeGroup(11);
                group.At(1).AccessRights = rights;
                group.At(2).AccessRights = rights;
                group.At(2).Value = "JobA";
                OpcProxy.Set("m_oGroup", group);

                Cognex cognex = new Cognex();
                cognex.loadJob("JobB");
                cognex.triggerEvent();

                bool writable = rights == 2;
                Assert.Equal(writable ? new object[] { "JobB" } : new object[0], group.At(2).Written);
                Assert.Equal(writable ? new object[] { "8" } : new object[0], group.At(1).Written);
                Assert.Equal(writable ? "JobB" : "JobA", Cognex.jobName);
            }
        }

        [Fact]
        public void SetupOPCitemsAddsTheElevenItemsInOrderOnlyWithAConnection()
        {
            Settings.Default.SensorName = "Cam7.";
            string[] names = { "TriggerEvent", "JobName", "Online", "Job.Pass", "Job.Fail", "Job.Pass_Count",
                "Job.Fail_Count", "Job.Inspection_Completed", "Job.Inspection_Count", "Find888.Pass", "NativeOnline" };
            FakeGroup group = null;
            foreach (bool connected in new[] { false, true })
            {
                FakeGroups groups = new FakeGroups();
                OpcProxy.Set("m_oGroups", groups);
                Cognex.m_bServerConnected = connected;

                new Cognex().setupOPCitems();

                group = Assert.Single(groups.Added);
                Assert.Equal(1, groups.RemoveAllCalls);
                Assert.Equal(100, groups.DefaultGroupUpdateRate);
                Assert.True(groups.DefaultGroupIsActive);
                Assert.Equal(connected ? names.Select(n => "Cam7." + n) : new string[0], group.Items.Select(i => i.ItemID));
                Assert.Equal(Enumerable.Range(0, group.Items.Count), group.Items.Select(i => i.ClientHandle));
            }

            // Later reads go to the group just added.
            group.At(2).Value = "JobC";
            new Cognex().readValues();
            Assert.Equal("JobC", Cognex.jobName);
        }

        [Fact]
        public void CloseServerAndServerShutDownClearTheConnectionAndRemoveGroupsOnlyWhereThereAreGroups()
        {
            FakeServer server = new FakeServer();
            FakeGroups groups = new FakeGroups();
            OpcProxy.Set("m_oServer", server);
            OpcProxy.Set("m_oGroups", groups);
            Cognex.m_bServerConnected = true;

            new Cognex().CloseServer();
            Assert.False(Cognex.m_bServerConnected);
            Assert.Equal(1, groups.RemoveAllCalls);
            Assert.Equal(1, server.DisconnectCalls);
            Assert.Null(typeof(Cognex).GetField("m_oServer").GetValue(null));

            // Not connected: nothing is removed or disconnected, and the server is still dropped.
            OpcProxy.Set("m_oServer", server);
            new Cognex().CloseServer();
            Assert.Equal(1, groups.RemoveAllCalls);
            Assert.Equal(1, server.DisconnectCalls);
            Assert.Null(typeof(Cognex).GetField("m_oServer").GetValue(null));

            Cognex.m_bServerConnected = true;
            new Cognex().m_oServer_ServerShutDown("Server stopping");
            Assert.False(Cognex.m_bServerConnected);
            Assert.Equal(2, groups.RemoveAllCalls);

            OpcProxy.Set("m_oGroups", null);
            new Cognex().m_oServer_ServerShutDown("Server stopping");
        }
    }
}
