/*
 * With no arguments, removes finished remote-control and power-off tasks and cleans old logs. With
 * -u, removes its own scheduled task and every matching task. With -i, removes its own task,
 * prunes the finished ones and registers itself again.
 */
using System;
using System.IO;
using System.Linq;

namespace ClearLogsTasks
{
    class Program
    {
        const string INSTALLOPTION = "-i";
        const string UNISTALLOPTION = "-u";

        static void Main(string[] args)
        {
            try
            {
                if (args.Length == 0)
                {
                    RemoteControlTasks.removeCompleted();
                    PowerOffTasks.removeCompleted();
                    LogRemover.Clean();
                    return;
                }

                // The options match case-insensitively. When both -i and -u are given, the
                // uninstall branch runs and returns first, and arguments without either option do
                // nothing.
                if (args.Contains(INSTALLOPTION, StringComparer.InvariantCultureIgnoreCase) || 
                    args.Contains(UNISTALLOPTION, StringComparer.InvariantCultureIgnoreCase))
                {
                    RemovePowerOffTask.remove();
                    if (args.Contains(UNISTALLOPTION, StringComparer.InvariantCultureIgnoreCase))
                    {
                        RemoteControlTasks.removeAll();
                        PowerOffTasks.removeAll();
                        return;
                    }

                    if (args.Contains(INSTALLOPTION, StringComparer.InvariantCultureIgnoreCase))
                    {
                        RemoteControlTasks.removeCompleted();
                        PowerOffTasks.removeCompleted();
                        RemovePowerOffTask.create();
                        return;
                    }

                }
            }
            catch(Exception e)
            {
                // Any exception from these steps is appended to a fixed log file, message text
                // only.
                File.AppendAllText(@"C:\removePowerOffTasks.log", e.Message);
            }
        }
    }
}
