/*
 * Deletes old log files from the default IIS site's log folder and from a fixed WSRM log folder.
 * Clean reads each retention term and runs both removals as parallel tasks, then waits for both.
 * Each removal deletes files last written before midnight a set number of days back and silently
 * swallows every exception.
 */
using Microsoft.Web.Administration;
using System;
using System.IO;
using System.Threading.Tasks;

namespace ClearLogsTasks
{
    class LogRemover
    {
        public static void Clean()
        {
            HotelCMSConfig config = new HotelCMSConfig();
            IniReader hotelCmsIni = new IniReader(config);

            var iisTask = Task.Factory.StartNew(() => { removeIISLog(hotelCmsIni.GetIISLogRetainer()); });
            var wsrmTask = Task.Factory.StartNew(() => { removeWSRMLog(hotelCmsIni.GetWSRMLogRetainer()); });
            
            Task.WaitAll(new[] { iisTask, wsrmTask });
        }
        public static void removeIISLog(int retainer)
        {
            try
            {
                DateTime TargetRemovetime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                // The cutoff is today's midnight minus retainer days. With retainer 7 at 15:00 on
                // day D, the cutoff is 00:00 of D-7, so a file written at 23:00 on D-8 is deleted
                // and one from 01:00 on D-7 is kept.
                TargetRemovetime = TargetRemovetime.AddDays(-retainer);
                
                ServerManager serverManager = new ServerManager();
                //Get information about the default IIS site on the current web server
                var webSite = serverManager.Sites["Default Web Site"];
                
                //Find the log directory for the site
                var logDir = Environment.ExpandEnvironmentVariables(webSite.LogFile.Directory + @"\W3svc" + webSite.Id);
                // Environment variables in the site's log directory are expanded, and site Id 1
                // gives a folder ending in W3svc1. Only files directly inside it are examined.
                if (Directory.Exists(logDir))
                {
                    string[] file_list = Directory.GetFiles(logDir);
                    for (int i = 0; i < file_list.Length; i++)
                    {
                        if (File.GetLastWriteTime(file_list[i]) < TargetRemovetime)
                        {
                            // A delete that throws, for example on a locked file, exits both the
                            // loop and the method, so the remaining files wait for a later run.
                            File.Delete(file_list[i]);
                        }
                    }
                }
            }
            catch (Exception)
            {
                //file not exists, file in use,,, ignore all exceptions
            }
        }

        public static void removeWSRMLog(int retainer)
        {
            try
            {
                string logDir = @"C:\WSRM-log";

                DateTime TargetRemovetime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                TargetRemovetime = TargetRemovetime.AddDays(-retainer);
                
                if (Directory.Exists(logDir))
                {
                    // Unlike the IIS folder, this one is searched through every subfolder.
                    string[] file_list = Directory.GetFiles(logDir, "*.*", SearchOption.AllDirectories);
                    for (int i = 0; i < file_list.Length; i++)
                    {
                        if (File.GetLastWriteTime(file_list[i]) < TargetRemovetime)
                        {
                            File.Delete(file_list[i]);
                        }
                    }

                    //empty directory remove
                    var directories = Directory.GetDirectories(logDir);
                    foreach(var subDirectory in directories)
                    {
                        // Only immediate subfolders are checked, after the deletions, so a
                        // subfolder that holds only an empty folder survives this run.
                        if(Directory.GetFiles(subDirectory).Length == 0 && Directory.GetDirectories(subDirectory).Length == 0)
                        {
                            Directory.Delete(subDirectory, false);
                        }
                    }
                    
                }
            }
            catch (Exception)
            {
                //file not exists, file in use,,, ignore all exceptions
            }
        }        
    }
}
