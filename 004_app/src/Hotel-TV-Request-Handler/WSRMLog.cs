/*
 * Writes per-TV text logs under a daily folder, and only when Log.WSRM_LOG_ENABLED is set. The
 * serial that names the file is thread-static, so each thread must call setTvSerial first. On a
 * thread that never did, the name is empty and lines go to .txt. If the main file cannot be
 * opened, the error goes to Log and the line goes to a -1 reserve file.
 */
using System;
using System.IO;

namespace Hotel_TV_Request_Handler
{
    class WSRMLog
    {
        private static string _PARENT_DIR_NAME = @"C:\WSRM-log";
        [ThreadStatic] private static string _tvSerial;

        public static void setTvSerial(string tvSerial)
        {
            WSRMLog._tvSerial = tvSerial;
        }

        private static string getLogPath()
        {
            return String.Format("{0}\\{1}\\{2}.txt", _PARENT_DIR_NAME, DateTime.Now.ToString("yyyy-MM-dd"), _tvSerial);
        }

        private static string getReserveLogPath()
        {
            return String.Format("{0}\\{1}\\{2}-1.txt", _PARENT_DIR_NAME, DateTime.Now.ToString("yyyy-MM-dd"), _tvSerial);
        }

        public static void __LogString(string message)
        {
            if (Log.WSRM_LOG_ENABLED)
            {
                string dateDir = DateTime.Now.ToString("yyyy-MM-dd");
                Directory.CreateDirectory(_PARENT_DIR_NAME + "\\" + dateDir);

                string time = DateTime.Now.ToString("dd-MM-yy HH:mm:ss");
                try
                {
                    using (StreamWriter sw = new StreamWriter(getLogPath(), true))
                    {
                        sw.WriteLine("[{0}][INFO] - {1}", time, message);
                    }
                }
                catch(Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
                {
                    // An exception from the reserve file below is not caught and leaves
                    // __LogString.
                    Log.__LogString(typeof(WSRMLog).Name, ex.Message);

                    using (StreamWriter sw = new StreamWriter(getReserveLogPath(), true))
                    {
                        sw.WriteLine("[{0}][INFO] - {1}", time, message);
                    }
                }
            }
        }
    }

}
