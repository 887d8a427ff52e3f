/*
 * Appends timestamped debug lines to a single log file, with switches read once from an INI file
 * the first time Log is used. The static constructor keeps the built-in defaults (logging on, file
 * under C:\log) for any key that is absent or empty. Both write methods check the debug flag, open
 * the file in append mode and write under one shared lock, so lines from concurrent requests are
 * not mixed.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Hotel_TV_Request_Handler
{
	class Log
    {
        const string CONFIG_PATH = @"C:\Apache2.4\htdocs\config.ini";
      
        private static bool _DEBUG = true;
        private static bool _WSRM_LOG = true;
        private static string _FILE_PATH = @"C:\log\request_module.log";
        private static readonly object _lockObj = new object();

        /* Initialization static fields */
        static Log()
        {
            IniFile iniFile = new IniFile(CONFIG_PATH);
            string ini_data_wsrm_log = iniFile.IniReadValue("LOG", "wsrm_log");
            string ini_data_debug = iniFile.IniReadValue("LOG", "debug");
            string ini_data_logPath = iniFile.IniReadValue("LOG", "log_path");

            // Convert.ToBoolean accepts only "True" or "False" in any case; any other value
            // throws, which makes the static constructor fail and leaves Log unusable.
            if (!String.IsNullOrEmpty(ini_data_debug))
            {
                _DEBUG = Convert.ToBoolean(ini_data_debug);
            }

            if (!String.IsNullOrEmpty(ini_data_logPath))
            {
                _FILE_PATH = Convert.ToString(ini_data_logPath);
            }

            if (!String.IsNullOrEmpty(ini_data_wsrm_log))
            {
                _WSRM_LOG = Convert.ToBoolean(ini_data_wsrm_log);
            }
        }

        /// <summary>
        /// Only exposed here; neither write method in this class reads it.
        /// </summary>
        public static bool WSRM_LOG_ENABLED { get { return _WSRM_LOG; } }
        
        public static void __LogString(string className, String message)
        {
            if (_DEBUG)
            {
                // The time is taken in UTC before the lock, so the stamp marks the call, not the
                // moment the write obtains the lock.
                String nowDate = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");

                lock (_lockObj)
                {
                    using (StreamWriter writetext = new StreamWriter(_FILE_PATH, true))
                    {
                        writetext.WriteLine("{0}: <{1}> {2}", nowDate, className, message);
                        writetext.Close();
                    }
                }
            }
        }

        public static void __LogDictionary(string className, Dictionary<string, int> dictionary)
        {
            if (_DEBUG)
            {
                String nowDate = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");

                lock (_lockObj)
                {
                    using (StreamWriter sw = new StreamWriter(_FILE_PATH, true))
                    {
                        // A header line is written first, then one line per entry, all with the
                        // same timestamp; an empty dictionary produces only the header.
                        sw.WriteLine("{0}: <{1}> Storage:", nowDate, className);

                        foreach (KeyValuePair<string, int> pair in dictionary)
                        {
                            sw.WriteLine("{0}: <{1}> Key = {2}, Value = {3}", nowDate, className, pair.Key, pair.Value);
                        }
                        sw.Close();
                    }
                }
            }
        }
	}
}
