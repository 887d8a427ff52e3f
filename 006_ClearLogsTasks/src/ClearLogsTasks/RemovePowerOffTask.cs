/*
 * Manages this program's own removePowerOffTasks task. remove deletes it when present, and create
 * registers it when absent, to run the executable daily from today's midnight as SYSTEM with the
 * highest privileges.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.IO;
using System.Linq;

namespace ClearLogsTasks
{
    class RemovePowerOffTask
    {
        const string TASKNAME = "removePowerOffTasks";
        const string ACCOUNT = "SYSTEM";

        public static void init(string option)
        {
                
        }
        public static void remove()
        {
            using (TaskService ts = new TaskService())
            {
                // Existence is checked case-insensitively first because the delete call is told to
                // throw when the task is missing.
                if(ts.AllTasks.Any(task => task.Name.Equals(TASKNAME, StringComparison.InvariantCultureIgnoreCase)))
                    ts.RootFolder.DeleteTask(TASKNAME, true);
            }
        }

        public static void create()
        {
            using (TaskService ts = new TaskService())
            {
                // An existing task is left untouched, but the -i path removes it beforehand, so
                // reinstalling rebuilds it.
                if(!ts.AllTasks.Any(task => task.Name.Equals(TASKNAME, StringComparison.InvariantCultureIgnoreCase)))
                {
                    TaskDefinition td = ts.NewTask();
                    
                    td.RegistrationInfo.Description = "Removes all poweroff tasks";
                    td.RegistrationInfo.Author = "Quavilor";
                    td.Principal.Id = ACCOUNT;
                    td.Principal.RunLevel = TaskRunLevel.Highest;
                    td.Principal.LogonType = TaskLogonType.ServiceAccount;
                    DailyTrigger dt = new DailyTrigger {DaysInterval = 1, StartBoundary = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0)};
                    td.Triggers.Add(dt);
                    
                    // The action runs this same executable with no arguments, so each scheduled
                    // run takes the cleanup path in Main.
                    string stPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.FriendlyName);
                    td.Actions.Add(new ExecAction(stPath));

                    // If the machine was off at midnight, the run starts as soon as it can.
                    td.Settings.StartWhenAvailable = true;
                    ts.RootFolder.RegisterTaskDefinition(TASKNAME, td, TaskCreation.CreateOrUpdate, ACCOUNT, null, TaskLogonType.S4U,null);
                }
            }
        }
    }
}
