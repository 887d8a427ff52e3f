/*
 * Deletes scheduled tasks whose names contain remoteControlCommand, either all of them, which only
 * the -u path uses, or only the finished ones.
 */
using Microsoft.Win32.TaskScheduler;
using System.Linq;
using System.Threading.Tasks;

namespace ClearLogsTasks
{
    class RemoteControlTasks
    {
        const string REMOVEDTASKNAME = "remoteControlCommand";
        
        internal static void removeAll()
        {
            using (TaskService ts = new TaskService())
            {
                // Matching is a case-sensitive substring test, so any task with the text anywhere
                // in its name is removed.
                Parallel.ForEach(ts.AllTasks.Where(task => task.Name.Contains(REMOVEDTASKNAME)).ToList(),
                    task => { ts.RootFolder.DeleteTask(task.Name,false); });
            }
        }

        internal static void removeCompleted()
        {
            using (TaskService ts = new TaskService())
            {
                Parallel.ForEach(ts.AllTasks.Where(task => task.Name.Contains(REMOVEDTASKNAME)).ToList(), task =>
                {
                    // Only tasks with no upcoming run, shown by a next run time in year 1, and
                    // with a last result of 0 or 255 are deleted, and all others stay.
                    if (task.NextRunTime.Year == 1)
                    {
                        if(task.LastTaskResult == 0 || task.LastTaskResult == 255)
                            ts.RootFolder.DeleteTask(task.Name,false);
                    }
                });
            }
        }
    }
}
