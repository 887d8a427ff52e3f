// Stand-in for Microsoft.Win32.TaskScheduler, which wraps the Windows Task Scheduler service (not on these machines):
// only the members ClearLogsTasks calls. Each task is a text file "<name>.task" in the folder that the environment
// variable TASK_SCHEDULER_FOLDER names, so tasks last between runs. Lines are Key=Value; a task's next run time comes
// from its Trigger lines ("Daily <start> <days>" or "Once <start>"), its last result from LastTaskResult
// (absent: 0x41303, the task has not run yet).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskRunLevel { LUA, Highest }

    public enum TaskLogonType { S4U = 2, ServiceAccount = 5 }

    public enum TaskCreation { CreateOrUpdate = 6 }

    public class TaskService : IDisposable
    {
        public const string FolderVariable = "TASK_SCHEDULER_FOLDER";
        internal const string Extension = ".task";
        internal const string TimeFormat = "yyyy-MM-ddTHH:mm:ss";

        public TaskService()
        {
            string folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(folder))
                throw new InvalidOperationException(FolderVariable + " is not set");
            Directory.CreateDirectory(folder);
            RootFolder = new TaskFolder(folder);
        }

        public TaskFolder RootFolder { get; }

        public IEnumerable<Task> AllTasks
        {
            get { return Directory.GetFiles(RootFolder.Folder, "*" + Extension).Select(file => new Task(file)); }
        }

        public TaskDefinition NewTask()
        {
            return new TaskDefinition();
        }

        public void Dispose()
        {
        }
    }

    public class TaskFolder
    {
        internal TaskFolder(string folder)
        {
            Folder = folder;
        }

        internal string Folder { get; }

        public void DeleteTask(string name, bool exceptionOnNotExists)
        {
            string file = Path.Combine(Folder, name + TaskService.Extension);
            if (!File.Exists(file))
            {
                if (exceptionOnNotExists)
                    throw new FileNotFoundException("The task does not exist.", name);
                return;
            }
            File.Delete(file);
        }

        public Task RegisterTaskDefinition(string path, TaskDefinition definition, TaskCreation createType, string userId,
            string password, TaskLogonType logonType, string sddl)
        {
            var lines = new List<string>
            {
                "Author=" + definition.RegistrationInfo.Author,
                "Description=" + definition.RegistrationInfo.Description,
                "Principal=" + definition.Principal.Id,
                "RunLevel=" + definition.Principal.RunLevel,
                "UserId=" + userId,
                "LogonType=" + logonType,
                "StartWhenAvailable=" + definition.Settings.StartWhenAvailable,
            };
            foreach (DailyTrigger trigger in definition.Triggers)
                lines.Add("Trigger=Daily " + trigger.StartBoundary.ToString(TaskService.TimeFormat, CultureInfo.InvariantCulture) + " " + trigger.DaysInterval);
            foreach (ExecAction action in definition.Actions)
                lines.Add("Exec=" + action.Path);
            string file = Path.Combine(Folder, path + TaskService.Extension);
            File.WriteAllLines(file, lines);
            return new Task(file);
        }
    }

    public class Task
    {
        private readonly Dictionary<string, List<string>> values = new Dictionary<string, List<string>>();

        internal Task(string file)
        {
            Name = Path.GetFileNameWithoutExtension(file);
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (eq <= 0)
                    continue;
                string key = line.Substring(0, eq).Trim();
                if (!values.ContainsKey(key))
                    values[key] = new List<string>();
                values[key].Add(line.Substring(eq + 1).Trim());
            }
        }

        public string Name { get; }

        public int LastTaskResult
        {
            get { return values.ContainsKey("LastTaskResult") ? int.Parse(values["LastTaskResult"][0], CultureInfo.InvariantCulture) : 0x41303; }
        }

        /// <summary>The earliest run of any trigger after now; DateTime.MinValue when none is left.</summary>
        public DateTime NextRunTime
        {
            get
            {
                DateTime now = DateTime.Now;
                DateTime next = DateTime.MaxValue;
                foreach (string trigger in values.ContainsKey("Trigger") ? values["Trigger"] : new List<string>())
                {
                    string[] parts = trigger.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    DateTime start = DateTime.ParseExact(parts[1], TaskService.TimeFormat, CultureInfo.InvariantCulture);
                    DateTime run = start;
                    if (parts[0] == "Daily" && start <= now)
                    {
                        int days = int.Parse(parts[2], CultureInfo.InvariantCulture);
                        run = start.AddDays(((int)((now - start).TotalDays / days) + 1) * days);
                    }
                    if (run > now && run < next)
                        next = run;
                }
                return next == DateTime.MaxValue ? DateTime.MinValue : next;
            }
        }
    }

    public class TaskDefinition
    {
        public TaskRegistrationInfo RegistrationInfo { get; } = new TaskRegistrationInfo();
        public TaskPrincipal Principal { get; } = new TaskPrincipal();
        public TriggerCollection Triggers { get; } = new TriggerCollection();
        public ActionCollection Actions { get; } = new ActionCollection();
        public TaskSettings Settings { get; } = new TaskSettings();
    }

    public class TaskRegistrationInfo
    {
        public string Author { get; set; }
        public string Description { get; set; }
    }

    public class TaskPrincipal
    {
        public string Id { get; set; }
        public TaskRunLevel RunLevel { get; set; }
        public TaskLogonType LogonType { get; set; }
    }

    public class TaskSettings
    {
        public bool StartWhenAvailable { get; set; }
    }

    public abstract class Trigger
    {
        public DateTime StartBoundary { get; set; }
    }

    public class DailyTrigger : Trigger
    {
        public short DaysInterval { get; set; } = 1;
    }

    public class TriggerCollection : List<Trigger>
    {
    }

    public abstract class Action
    {
    }

    public class ExecAction : Action
    {
        public ExecAction(string path)
        {
            Path = path;
        }

        public string Path { get; set; }
    }

    public class ActionCollection : List<Action>
    {
    }
}
