using System;
using System.Windows.Forms;
using System.Threading;

namespace ClockTester
{
    public partial class Cognex
    {
        private const int DEFAULT_GROUP_UPDATE_RATE = 100;
        private const int DEFAULT_GROUP_DEAD_BAND = 0;
        private const bool DEFAULT_GROUP_IS_ACTIVE = true;
        private const string PARTIAL_SERVER_NAME = "Cognex In-Sight OPC Server";
        /// <summary>
        /// Positions of items in the OPC group, counted from 1 in the order setupOPCitems adds
        /// them. They are not the client handles passed to AddItem, which start at 0.
        /// </summary>
        private const int NAME_CELL_EXTERN_TRIGGER = 1;
        private const int NAME_CELL_JOB_NAME = 2;
        private const int NAME_CELL_JOB_ONLINE = 3;
        private const int NAME_CELL_JOB_PASS = 4;
        private const int NAME_CELL_JOB_FAIL = 5;
        private const int NAME_CELL_JOB_PASS_COUNT = 6;
        private const int NAME_CELL_JOB_FAIL_COUNT = 7;
        private const int NAME_CELL_JOB_COMPLETE = 8;
        private const int NAME_CELL_JOB_COUNT = 9;
        private const int NAME_PART_FOUND = 10;
        private const int NAME_NATIVE_JOB_ONLINE = 11;
        /// <summary>
        /// How long, in ms, a trigger waits for the camera to finish its inspection.
        /// </summary>
        public const int INSPECTION_TIMEOUT = 5000;
        /// <summary>
        /// These fields are static, so every Cognex instance shares one server connection, one
        /// group and one set of last-read values.
        /// </summary>
        public static OPCAutomation.OPCServer m_oServer;
        public static OPCAutomation.OPCGroups m_oGroups;
        public static OPCAutomation.OPCGroup m_oGroup;
        public static Boolean m_bServerConnected = false;
        public static string jobName = "";
        public static bool jobOnline = false;
        public static int jobPass = 0;
        public static int jobFail = 0;
        public static int jobPassCount = 0;
        public static int jobFailCount = 0;
        public static bool jobCompleted = false;
        public static int jobCount = 0;
        public static bool partFound = false;


        public void ConnectToCognexOPCServer()
        {
            object serverList = new Object();
            try
            {
                // The flag is cleared first, so an empty or unmatched server list leaves it false.
                m_bServerConnected = false;
                Type serverType;

                // The server object is created from its class ID and cast to OPCServer. Any COM
                // failure here lands in the catch below.
                serverType = Type.GetTypeFromCLSID(new Guid("28E68F9A-8D75-11D1-8DC3-3C302A000000"));
                m_oServer = (OPCAutomation.OPCServer)Activator.CreateInstance(serverType);

                // GetOPCServers returns a COM variant. If it is not an array, no connection is
                // attempted.
                serverList = m_oServer.GetOPCServers();


                if (serverList is Array)
                {
                    Array oServerList = (Array)serverList;
                    int serverListLowerBound = oServerList.GetLowerBound(0);
                    int serverListUpperBound = oServerList.GetUpperBound(0);
                    string sCurrentServer;
                    //Connect to the Cognex In-Sight OPC Server
                    for (int i = serverListLowerBound; i <= serverListUpperBound; i++)
                    {
                        sCurrentServer = oServerList.GetValue(i).ToString();
                        // Every server whose name contains PARTIAL_SERVER_NAME is passed to
                        // ConnectToServer, not only the first match.
                        if (sCurrentServer.Contains(PARTIAL_SERVER_NAME)) { this.ConnectToServer(sCurrentServer); }
                    }
                }
            }
            catch (Exception connectException)
            {
                // Errors are shown to the operator and not rethrown, so callers carry on and must
                // check m_bServerConnected.
                System.Windows.Forms.MessageBox.Show("Exception in Connect" + Environment.NewLine + connectException.ToString());
            }
        }
        private void ConnectToServer(string serverName)
        {
            try
            {
                m_oServer.Connect(serverName);
                m_oGroups = m_oServer.OPCGroups;
                // COM events are attached through ComAwareEventInfo, which advises the server's
                // DIOPCServerEvent connection point.
                new System.Runtime.InteropServices.ComAwareEventInfo(typeof(OPCAutomation.DIOPCServerEvent_Event), "ServerShutDown")
                    .AddEventHandler(m_oServer, new OPCAutomation.DIOPCServerEvent_ServerShutDownEventHandler(m_oServer_ServerShutDown));
                m_bServerConnected = true;
            }
            catch (Exception connectException)
            {
                System.Windows.Forms.MessageBox.Show("Exception in Connect" + Environment.NewLine + connectException.ToString());
            }
        }
        public void setupOPCitems()
        {
            // A 100 ms rate sets how fresh cached reads are, and deadband 0 lets any change update
            // the cache. These lines run before the null check below, so m_oGroups must already
            // exist.
            m_oGroups.DefaultGroupUpdateRate = DEFAULT_GROUP_UPDATE_RATE;
            m_oGroups.DefaultGroupDeadband = DEFAULT_GROUP_DEAD_BAND;
            m_oGroups.DefaultGroupIsActive = DEFAULT_GROUP_IS_ACTIVE;
            string sensorID = ClockTester.Properties.Settings.Default.SensorName;

            if (Cognex.m_oGroups != null)
            {
                // Old groups are cleared first so repeated calls do not stack groups, and m_oGroup
                // is always the one just added.
                Cognex.m_oGroups.RemoveAll();
            }

            Cognex.m_oGroup = Cognex.m_oGroups.Add("default");

            // Without a connection, the group is created but holds no items.
            if (m_bServerConnected)
            {
                    //done in order of the way they are referenced in the external application
                  try
                  {
                    // Item(n) elsewhere finds items by their 1-based position in this list. That
                    // is why TriggerEvent pairs with NAME_CELL_EXTERN_TRIGGER = 1 and NativeOnline
                    // pairs with NAME_NATIVE_JOB_ONLINE = 11. Inserting or reordering a line
                    // shifts every NAME_ constant. If any AddItem throws, the remaining adds are
                    // skipped and the error is shown.
                    m_oGroup.OPCItems.AddItem(sensorID + "TriggerEvent", 0);
                    m_oGroup.OPCItems.AddItem(sensorID + "JobName", 1);
                    m_oGroup.OPCItems.AddItem(sensorID + "Online", 2);
                    m_oGroup.OPCItems.AddItem(sensorID + "Job.Pass", 3);
                    m_oGroup.OPCItems.AddItem(sensorID + "Job.Fail", 4);
                    m_oGroup.OPCItems.AddItem(sensorID + "Job.Pass_Count", 5);
                    m_oGroup.OPCItems.AddItem(sensorID + "Job.Fail_Count", 6);
                    m_oGroup.OPCItems.AddItem(sensorID + "Job.Inspection_Completed", 7);
                    m_oGroup.OPCItems.AddItem(sensorID + "Job.Inspection_Count", 8);
                    m_oGroup.OPCItems.AddItem(sensorID + "Find888.Pass", 9);
                    m_oGroup.OPCItems.AddItem(sensorID + "NativeOnline", 10);
                  }
                  catch (Exception addException)
                  {
                      System.Windows.Forms.MessageBox.Show("Exception in AddItem" + Environment.NewLine + addException.ToString());
                  }
            }
        }
        public void readValues()
        {
              object varValue = null;
              object varQuality = null;
              object varTimestamp = null;
              // With no group yet, every static keeps its last value.
              if (Cognex.m_oGroup != null)
              {
                  OPCAutomation.OPCItem oItem = Cognex.m_oGroup.OPCItems.Item(Cognex.NAME_CELL_JOB_NAME);
                  // Reads come from the group cache, refreshed every DEFAULT_GROUP_UPDATE_RATE
                  // (100 ms), not from the device. A value may lag a recent write by up to one
                  // update.
                  oItem.Read(Convert.ToInt16(OPCAutomation.OPCDataSource.OPCCache),out varValue, out varTimestamp, out varQuality);
                  // If the item delivers no value, the job name reads as empty, as the Convert
                  // calls below turn null into false or 0.
                  Cognex.jobName = Convert.ToString(varValue);

                  oItem = Cognex.m_oGroup.OPCItems.Item(Cognex.NAME_CELL_JOB_ONLINE);
                  oItem.Read(Convert.ToInt16(OPCAutomation.OPCDataSource.OPCCache), out varValue, out varTimestamp, out varQuality);
                  Cognex.jobOnline = Convert.ToBoolean(varValue);

                  oItem = Cognex.m_oGroup.OPCItems.Item(Cognex.NAME_CELL_JOB_PASS);
                  oItem.Read(Convert.ToInt16(OPCAutomation.OPCDataSource.OPCCache), out varValue, out varTimestamp, out varQuality);
                  Cognex.jobPass = Convert.ToInt32(varValue);

                  oItem = Cognex.m_oGroup.OPCItems.Item(Cognex.NAME_CELL_JOB_FAIL);
                  oItem.Read(Convert.ToInt16(OPCAutomation.OPCDataSource.OPCCache), out varValue, out varTimestamp, out varQuality);
                  Cognex.jobFail = Convert.ToInt32(varValue);

                  oItem = Cognex.m_oGroup.OPCItems.Item(Cognex.NAME_CELL_JOB_PASS_COUNT);
                  oItem.Read(Convert.ToInt16(OPCAutomation.OPCDataSource.OPCCache), out varValue, out varTimestamp, out varQuality);
                  Cognex.jobPassCount = Convert.ToInt32(varValue);

                  oItem = Cognex.m_oGroup.OPCItems.Item(Cognex.NAME_CELL_JOB_FAIL_COUNT);
                  oItem.Read(Convert.ToInt16(OPCAutomation.OPCDataSource.OPCCache), out varValue, out varTimestamp, out varQuality);
                  Cognex.jobFailCount = Convert.ToInt32(varValue);

                  //read inspection complete
                  oItem = Cognex.m_oGroup.OPCItems.Item(Cognex.NAME_CELL_JOB_COMPLETE);
                  oItem.Read(Convert.ToInt16(OPCAutomation.OPCDataSource.OPCCache), out varValue, out varTimestamp, out varQuality);
                  Cognex.jobCompleted = Convert.ToBoolean(varValue);

                  //read the job count ( inspection counter )
                  oItem = Cognex.m_oGroup.OPCItems.Item(Cognex.NAME_CELL_JOB_COUNT);
                  oItem.Read(Convert.ToInt16(OPCAutomation.OPCDataSource.OPCCache), out varValue, out varTimestamp, out varQuality);
                  Cognex.jobCount = Convert.ToInt32(varValue);

                  //part found result
                  oItem = Cognex.m_oGroup.OPCItems.Item(Cognex.NAME_PART_FOUND);
                  oItem.Read(Convert.ToInt16(OPCAutomation.OPCDataSource.OPCCache), out varValue, out varTimestamp, out varQuality);
                  Cognex.partFound = Convert.ToBoolean(varValue);
              }
        }
        public void triggerEvent()
        {
            // Item 1 is TriggerEvent. The write is skipped without notice if that item is not
            // writable.
            WriteOPC(Cognex.NAME_CELL_EXTERN_TRIGGER,"8");
        }
        public void loadJob(string job)
        {
            WriteOPC(Cognex.NAME_CELL_JOB_NAME,job);

            // This waits one group update so the cache can pick up the new job before it is read.
            Thread.Sleep(Cognex.DEFAULT_GROUP_UPDATE_RATE);
            this.readValues();
        }
        public void goOnline()
        {
            WriteOPC(Cognex.NAME_NATIVE_JOB_ONLINE,"true");
            // This waits one group update so the cache can pick up the new online state before
            // isOnline or readValues read it.
            Thread.Sleep(Cognex.DEFAULT_GROUP_UPDATE_RATE);
        }
        public void goOffline()
        {
            WriteOPC(Cognex.NAME_NATIVE_JOB_ONLINE, "false");
            Thread.Sleep(Cognex.DEFAULT_GROUP_UPDATE_RATE);
        }
        public bool isOnline()
        {
            this.readValues();
            return(Cognex.jobOnline);
        }
        public bool runVisionProfile()
        {
            bool result = false;
            this.readValues();

            //get the number of inspections
            int originalJobCount = Cognex.jobCount;

            //trigger the event
            triggerEvent();
            //now wait for the inspection counter to increment and strobe for the result.

            int waited = 0;
            while (Cognex.jobCount <= originalJobCount && waited < Cognex.INSPECTION_TIMEOUT)
            {
                // Polling every 200 ms spans two 100 ms group updates. The method returns once
                // the inspection counter rises above the value taken before the trigger, or after
                // INSPECTION_TIMEOUT.
                System.Threading.Thread.Sleep(200);
                waited += 200;
                this.readValues();
            }

            // Only a Job.Pass value of exactly 1 from the new inspection counts as a pass. Any
            // other number, or no new inspection, returns false.
            if (Cognex.jobCount > originalJobCount && Cognex.jobPass == 1) { result = true; }

            return result;
        }
        //private methods
        private void WriteOPC(int itemNumber, string value)
        {
            // write the item
            OPCAutomation.OPCItem item = Cognex.m_oGroup.OPCItems.Item(itemNumber);
            // make sure the item is writable
            if ((item.AccessRights & Convert.ToInt32(OPCAutomation.OPCAccessRights.OPCWritable)) != 0)
            {
                // write the item
                try
                {
                    // This is reached only when the item reports OPCWritable access; otherwise
                    // nothing is written and nothing is shown. COM errors go to the operator and
                    // are not rethrown, so callers cannot tell that a write failed.
                    item.Write(value);
                 }
                catch (System.Runtime.InteropServices.COMException ee)
                {
                    MessageBox.Show("Error writing tag: " + ee.Message);
                }
            }
        }

        public void m_oServer_ServerShutDown(string Reason)
        {
            if (m_oGroups != null)
            {
                // The flag is cleared so later calls treat the server as gone. This happens only
                // when m_oGroups is set.
                m_oGroups.RemoveAll();
                m_bServerConnected = false;
            }
        }

        public void CloseServer()
        {
            if (m_bServerConnected)
            {
                // Groups are removed before Disconnect. m_oServer is set to null even when no
                // connection was open.
                m_oGroups.RemoveAll();
                m_bServerConnected = false;
                m_oServer.Disconnect();
            }
            m_oServer = null;
        }

        private string ConvertAccessRightsToString(int nRights)
        {
            string sRet = "";
            // Unlisted codes give an empty string, as in the two converters below.
            switch (nRights)
            {
                case 1: sRet = "Read Only"; break;
                case 3: sRet = "Read/Write"; break;
                default: sRet = ""; break;
            }
            return sRet;
        }

        private string ConvertDataTypeToString(short nType)
        {
            string sRet = "";
            switch (nType)
            {
                case 3: sRet = "Integer"; break;
                case 4: sRet = "Float"; break;
                case 8: sRet = "String"; break;
                case 11: sRet = "Boolean"; break;
                default: sRet = ""; break;
            }
            return sRet;
        }

        private string ConvertQualityToString(int nQuality)
        {
            string sRet = "";
            //these are more than likely very inaccurate for INSIGHT since they were for controllogix,
            //but to be used as a tool anyways to see bad items and what to do if you hit one.
            switch (nQuality)
            {
                case 0: sRet = "Bad"; break;
                case 2: sRet = "Bad - Lost Connection"; break;
                case 4: sRet = "Bad - Config Error"; break;
                case 12: sRet = "Bad - Sensor Failure"; break;
                case 16: sRet = "Bad - Sensor Failure"; break;
                case 20: sRet = "Bad - Last known"; break;
                case 24: sRet = "Bad - Comm Failure"; break;
                case 28: sRet = "Out of service"; break;
                case 64: sRet = "Uncertain"; break;
                case 192: sRet = "Good"; break;
                default: sRet = ""; break;
            }
            return sRet;
        }
    }
}
