using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Hotel_TV_Request_Handler;
using Xunit;

namespace HotelBackend.Tests.RequestHandler
{
    /// <summary>
    /// The rules under the jobs, in this process: storages, the licence counter, the licence decision.
    /// Log reads config.ini at its fixed relative path once; it is read here from a temporary working folder
    /// (the collection that owns the working folder runs one test at a time).
    /// </summary>
    [Collection("Working folder")]
    public class B2BRulesTests
    {
        private static readonly object _lock = new object();
        private static bool _logReady;

        public B2BRulesTests()
        {
            lock (_lock)
            {
                if (_logReady)
                {
                    return;
                }
                string dir = Path.Combine(Path.GetTempPath(), "request-handler-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, @"C:\Apache2.4\htdocs\config.ini"),
                    "[LOG]\ndebug=true\nwsrm_log=false\nlog_path=" + Path.Combine(dir, "request_module.log") + "\n");
                string oldCurrent = Environment.CurrentDirectory;
                Environment.CurrentDirectory = dir;
                try
                {
                    RuntimeHelpers.RunClassConstructor(typeof(Log).TypeHandle);
                }
                finally
                {
                    Environment.CurrentDirectory = oldCurrent;
                }
                EventHandler remove = (sender, e) => { if (Directory.Exists(dir)) Directory.Delete(dir, true); };
                AppDomain.CurrentDomain.DomainUnload += remove;
                AppDomain.CurrentDomain.ProcessExit += remove;
                _logReady = true;
            }
        }

        private static TvList Tvs(params object[] serialSmartHubStatus)
        {
            TvList tvs = new TvList();
            for (int i = 0; i < serialSmartHubStatus.Length; i += 3)
            {
                tvs.Add((string)serialSmartHubStatus[i], new Tv { SmartHub = Convert.ToInt16(serialSmartHubStatus[i + 1]), Status = Convert.ToInt16(serialSmartHubStatus[i + 2]) });
            }
            return tvs;
        }

        [Fact]
        public void TvStorage_UpdateAddsOrReplaces_RemoveDeletes()
        {
            TvStorage storage = new TvStorage();
            storage.Update(Tvs("A", 0, 0, "B", 1, 1));
            storage.Update(Tvs("A", 1, 1, "C", 0, 1));

            Assert.Equal(new[] { "A", "B", "C" }, storage.GetList().Keys.OrderBy(k => k));
            Assert.Equal(1, storage.GetValue("A").Status);

            storage.Remove(Tvs("A", 0, 0, "X", 0, 0));
            Assert.Equal(new[] { "B", "C" }, storage.GetList().Keys.OrderBy(k => k));
        }

        [Fact]
        public void ReverseTVStorage_AddKeepsOne_UpdateReplaces_RemoveDeletes()
        {
            ReverseTVStorage storage = new ReverseTVStorage();
            storage.Add(new List<string> { "A", "B" });
            storage.Add(new List<string> { "B", "C" });
            Assert.Equal(new[] { "A", "B", "C" }, storage.GetList().Keys.OrderBy(k => k));

            storage.Remove(new List<string> { "A", "X" });
            storage.RemoveSingle("B");
            Assert.Equal(new[] { "C" }, storage.GetList().Keys);

            storage.Update(new List<string> { "D" });
            Assert.False(storage.CheckExist("C"));
            Assert.True(storage.CheckExist("D"));
        }

        [Fact]
        public void LicenseCounter_CommandsAddAndSubtract_NeverBelowZero()
        {
            B2BInfo info = B2BInfo.GetInstance;
            CommandFactory.Run("{\"command\":\"set_license_count\",\"data\":2}");
            CommandFactory.Run("{\"command\":\"sub_license\",\"data\":5}");
            Assert.Equal(0, info.LICENSE_COUNT);

            CommandFactory.Run("{\"command\":\"add_license\",\"data\":3}");
            CommandFactory.Run("{\"command\":\"sub_license\",\"data\":1}");
            Assert.Equal(2, info.LICENSE_COUNT);
        }

        [Fact]
        public void License_KnownTvKeepsTheBackEndsDecision()
        {
            B2BInfo info = B2BInfo.GetInstance;
            info.LICENSE_ACTIVATION_TYPE = B2BInfo.ACTIVATION_TYPE_AUTO;
            info.LICENSE_COUNT = 3;
            info.TVS.Update(Tvs("KNOWN-ON", 1, 1, "KNOWN-BLOCKED", 1, 0));

            Assert.Equal(1, WSRMServiceRequest.GetLicense("KNOWN-ON").Status);
            Assert.Equal(0, WSRMServiceRequest.GetLicense("KNOWN-BLOCKED").Status);
            Assert.Equal(1, WSRMServiceRequest.GetLicense("KNOWN-BLOCKED").SmartHub);
            Assert.Equal(3, info.LICENSE_COUNT);
        }

        [Fact]
        public void License_NewTvTakesAFreeLicenceOnlyInAutoActivation()
        {
            B2BInfo info = B2BInfo.GetInstance;
            info.LICENSE_ACTIVATION_TYPE = B2BInfo.ACTIVATION_TYPE_MANUAL;
            info.LICENSE_COUNT = 1;
            Assert.Equal(0, WSRMServiceRequest.GetLicense("NEW-MANUAL").Status);
            Assert.Equal(1, info.LICENSE_COUNT);

            info.LICENSE_ACTIVATION_TYPE = B2BInfo.ACTIVATION_TYPE_AUTO;
            Assert.Equal(0, WSRMServiceRequest.GetLicense("").Status);              // a request without serial number takes none
            Assert.Equal(1, info.LICENSE_COUNT);
            Assert.Equal(1, WSRMServiceRequest.GetLicense("NEW-AUTO").Status);
            Assert.Equal(0, info.LICENSE_COUNT);
            Assert.Equal(1, WSRMServiceRequest.GetLicense("NEW-AUTO").Status);   // it keeps its licence, takes no other
            Assert.Equal(0, WSRMServiceRequest.GetLicense("NEW-NONE-LEFT").Status);
            Assert.Equal(0, info.LICENSE_COUNT);
            Assert.False(info.TVS.CheckExist("NEW-NONE-LEFT"));
        }
    }
}
