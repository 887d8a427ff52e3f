using System;
using System.IO;
using ClearLogsTasks;
using Xunit;

namespace HotelBackend.Tests.ClearLogsTasks
{
    /// <summary>
    /// Runs 006 in a working folder made for each test: SystemRoot holds SysWOW64/System32 hotelcmsws.cfg, the task stand-in
    /// keeps tasks in "tasks", the IIS stand-in reads "applicationHost.config" (logs in "LogFiles\W3svc1"), and the
    /// WSRM logs lie in the relative folder "C:\WSRM-log".
    /// </summary>
    [Collection("Working folder")]
    public class ClearLogsTasksTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ClearLogsTasks-" + Guid.NewGuid().ToString("N"));
        private readonly string oldCurrent = Environment.CurrentDirectory;
        private readonly string tasks;
        private readonly string iisLogs;
        private readonly string wsrmLogs;
        private readonly DateTime today = DateTime.Today;

        public ClearLogsTasksTests()
        {
            tasks = Path.Combine(dir, "tasks");
            iisLogs = Path.Combine(dir, @"LogFiles\W3svc1");
            wsrmLogs = Path.Combine(dir, @"C:\WSRM-log");
            Directory.CreateDirectory(tasks);
            Directory.CreateDirectory(iisLogs);
            Directory.CreateDirectory(wsrmLogs);
            File.WriteAllText(Path.Combine(dir, "applicationHost.config"),
                "<configuration><system.applicationHost><sites><site name=\"Default Web Site\" id=\"1\">" +
                "<logFile directory=\"" + Path.Combine(dir, "LogFiles") + "\" /></site></sites></system.applicationHost></configuration>");
            Environment.SetEnvironmentVariable("SystemRoot", Path.Combine(dir, "windows"));
            Environment.SetEnvironmentVariable("TASK_SCHEDULER_FOLDER", tasks);
            Environment.SetEnvironmentVariable("IIS_APPLICATIONHOST_CONFIG", Path.Combine(dir, "applicationHost.config"));
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldCurrent;
            Directory.Delete(dir, true);
        }

        private static void Run(params string[] args)
        {
            typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        private void WriteConfig(int iisDays, int wsrmDays)
        {
            string path = new HotelCMSConfig().getIniFilePath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "[B2BEditor]\niis_log_exp_term=" + iisDays + "\nwsrm_log_exp_term=" + wsrmDays + "\n");
        }

        /// <summary>A task with one trigger; lastResult null: it has not run yet.</summary>
        private void WriteTask(string name, string trigger, int? lastResult)
        {
            File.WriteAllText(Path.Combine(tasks, name + ".task"),
                "Trigger=" + trigger + "\n" + (lastResult.HasValue ? "LastTaskResult=" + lastResult + "\n" : ""));
        }

        private static string Once(DateTime time)
        {
            return "Once " + time.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        private static string WriteLog(string folder, string name, DateTime written)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, "log");
            File.SetLastWriteTime(path, written);
            return path;
        }

        private bool HasTask(string name)
        {
            return File.Exists(Path.Combine(tasks, name + ".task"));
        }

        [Fact]
        public void NoArgument_RemovesCompletedTasksAndOldLogs()
        {
            WriteConfig(10, 20);
            WriteTask("roomPowerOff_101", Once(today.AddDays(-1)), 0);
            WriteTask("remoteControlCommand_201", Once(today.AddDays(-1)), 255);
            WriteTask("roomPowerOff_102", Once(today.AddDays(2)), 0);
            WriteTask("backupDatabase", Once(today.AddDays(-1)), 0);
            string iisOld = WriteLog(iisLogs, "u_ex1.log", today.AddDays(-11));
            string iisNew = WriteLog(iisLogs, "u_ex2.log", today.AddDays(-9));
            WriteLog(Path.Combine(wsrmLogs, "room101"), "old.log", today.AddDays(-21));
            string wsrmNew = WriteLog(Path.Combine(wsrmLogs, "room102"), "new.log", today.AddDays(-19));

            Run();

            Assert.False(HasTask("roomPowerOff_101"));
            Assert.False(HasTask("remoteControlCommand_201"));
            Assert.True(HasTask("roomPowerOff_102"));
            Assert.True(HasTask("backupDatabase"));
            Assert.False(File.Exists(iisOld));
            Assert.True(File.Exists(iisNew));
            Assert.False(Directory.Exists(Path.Combine(wsrmLogs, "room101")));
            Assert.True(File.Exists(wsrmNew));
        }

        [Fact]
        public void Install_ReplacesTheDailyTaskPointingAtTheProgram()
        {
            File.WriteAllText(Path.Combine(tasks, "removePowerOffTasks.task"), "Exec=/elsewhere/ClearLogsTasks.exe\n");

            Run("-i");

            string[] task = File.ReadAllLines(Path.Combine(tasks, "removePowerOffTasks.task"));
            Assert.Contains("Trigger=Daily " + today.ToString("yyyy-MM-ddTHH:mm:ss") + " 1", task);
            Assert.Contains("Exec=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.FriendlyName), task);
        }

        [Fact]
        public void Uninstall_RemovesEveryPowerOffAndRemoteControlTaskAndTheDailyTask()
        {
            WriteTask("roomPowerOff_101", Once(today.AddDays(2)), null);
            WriteTask("remoteControlCommand_201", Once(today.AddDays(2)), null);
            WriteTask("removePowerOffTasks", "Daily 2020-01-01T00:00:00 1", 0);
            WriteTask("backupDatabase", Once(today.AddDays(2)), null);

            Run("-u");

            Assert.Equal(new[] { "backupDatabase.task" }, Array.ConvertAll(Directory.GetFiles(tasks), Path.GetFileName));
        }

        [Fact]
        public void CompletedTask_HasNoNextRunAndLastResult0Or255()
        {
            WriteTask("roomPowerOff_1", Once(today.AddDays(-1)), 255);
            WriteTask("roomPowerOff_2", Once(today.AddDays(-1)), 1);
            WriteTask("roomPowerOff_3", Once(today.AddDays(-1)), null);
            WriteTask("roomPowerOff_4", "Daily 2020-01-01T00:00:00 1", 0);

            PowerOffTasks.removeCompleted();

            Assert.False(HasTask("roomPowerOff_1"));
            Assert.True(HasTask("roomPowerOff_2"));
            Assert.True(HasTask("roomPowerOff_3"));
            Assert.True(HasTask("roomPowerOff_4"));
        }

        [Fact]
        public void RetentionDate_IsMidnightTheGivenDaysAgo()
        {
            string onTheDay = WriteLog(iisLogs, "kept.log", today.AddDays(-3));
            string before = WriteLog(iisLogs, "removed.log", today.AddDays(-3).AddSeconds(-1));

            LogRemover.removeIISLog(3);

            Assert.True(File.Exists(onTheDay));
            Assert.False(File.Exists(before));
        }

        [Fact]
        public void RetentionDays_ComeFromHotelCmsCfg_Or365WhenItIsMissing()
        {
            Assert.Equal(365, new IniReader(new HotelCMSConfig()).GetIISLogRetainer());
            Assert.Equal(365, new IniReader(new HotelCMSConfig()).GetWSRMLogRetainer());

            WriteConfig(7, 30);

            Assert.Equal(7, new IniReader(new HotelCMSConfig()).GetIISLogRetainer());
            Assert.Equal(30, new IniReader(new HotelCMSConfig()).GetWSRMLogRetainer());
        }
    }
}
