/*
 * Holds shared static state for the request handler and runs three periodic jobs against the
 * backend API. Initialization loads the B2BInfo singleton and runs the init commands once. It then
 * creates the outgoing batch list and the active-TV set, and starts timers that fire at once and
 * then every 5, 4 and 25 seconds. Producers call AddToStack and AddActiveTV under the same locks
 * that ProcessTimer and UpdateTVsList hold while they send and reset those collections.
 * UpdateReverseCommands polls for server commands and passes them to CommandFactory.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using Newtonsoft.Json;
using System.Globalization;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// The methods are instance methods but touch only static members, so every instance shares one
    /// batch list, one TV set and one set of timers.
    /// </summary>
    class BaseModule
    {
        private const int SEND_DATA_TIMEOUT = 5000; // in milliseconds

        private const int UPDATE_REVERSE_LIST_TIMEOUT = 4000; // in milliseconds

        private const int UPDATE_ACTIVE_TVS_TIMEOUT = 25000; // in milliseconds

        /// <summary>
        /// Cleared only while ProcessTimer's request is running; SetSendFlag and GetSendFlag take
        /// no lock themselves.
        /// </summary>
        private static bool _send = true;
        /// <summary>
        /// Guards stack. ProcessTimer holds it for the whole batch request, so AddToStack waits
        /// until a send finishes.
        /// </summary>
        private static readonly object _mutex = new object();
        /// <summary>
        /// Used only by UpdateReverseCommands, so a poll that outlasts the 4-second period delays
        /// the next tick instead of running beside it.
        /// </summary>
        private static readonly object _networkMutex = new object();
        private static readonly object _activeTVsMutex = new object();
        /// <summary>
        /// Static fields mean the timers are created once per process and stay referenced, which
        /// keeps them from being garbage-collected.
        /// </summary>
        private static Timer _timer = null;
        private static Timer _timerReversData = null;
        private static Timer _timerUpdateTVs = null;

        /// <summary>
        /// Assigned on the first Initialization call; once it is non-null, the init request never
        /// runs again.
        /// </summary>
        public static B2BInfo b2binfo { get; private set; }

        /// <summary>
        /// Each entry is one list of string pairs; e.g. one entry holding ("sn", "X") serializes as
        /// [[{"Key":"sn","Value":"X"}]].
        /// </summary>
        public static List<List<KeyValuePair<string, string>>> stack { get; set; }

        /// <summary>
        /// Values are always true, so this works as a set of serials; UpdateTVsList sends it as
        /// {"SN":true,...}.
        /// </summary>
        public static Dictionary<string, bool> activeTVs { get; private set; } // Contains active tv sn`s for last time session

        protected void Initialization()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US"); // For parsing string numbers

                // If a later step throws, b2binfo is already set, so calling again skips this
                // block but still creates any missing collections and timers.
                if (b2binfo == null)
                {
                    Log.__LogString(typeof(BaseModule).Name, "Initialization b2binfo variable");
                    b2binfo = B2BInfo.GetInstance;
                    CommandFactory.Run(WebClient.APIRequest(WebClient.APACHE_HOST, "restGetInitInformation"));
                }

                // Until this runs stack is null, and AddToStack would throw
                // NullReferenceException.
                lock (_mutex)
                {
                    if (stack == null)
                    {
                        Log.__LogString(typeof(BaseModule).Name, "Variable stack init");
                        stack = new List<List<KeyValuePair<string, string>>>();
                    }
                }

                lock (_activeTVsMutex)
                {
                    if (activeTVs == null)
                    {
                        Log.__LogString(typeof(BaseModule).Name, "Variable activeTVs init");
                        activeTVs = new Dictionary<string, bool>();
                    }
                }

                if (_timer == null)
                {
                    Log.__LogString(typeof(BaseModule).Name, "Variable _timer init");
                    // A due time of 0 fires the first tick at once on a thread-pool thread.
                    _timer = new Timer((e) =>
                    {
                        ProcessTimer();
                    }, null, 0, SEND_DATA_TIMEOUT);
                }

                if (_timerReversData == null)
                {
                    Log.__LogString(typeof(BaseModule).Name, "Variable _timerReversData init");
                    _timerReversData = new Timer((e) =>
                    {
                        UpdateReverseCommands();
                    }, null, 0, UPDATE_REVERSE_LIST_TIMEOUT);
                }

                if (_timerUpdateTVs == null)
                {
                    Log.__LogString(typeof(BaseModule).Name, "Variable _timerReversData init");
                    _timerUpdateTVs = new Timer((e) =>
                    {
                        UpdateTVsList();
                    }, null, 0, UPDATE_ACTIVE_TVS_TIMEOUT);
                }
            }
            catch (Exception ex)
            {
                // This log write has no inner try, unlike the timer handlers, so a failure opening
                // the file leaves Initialization with that exception.
                DateTime time = DateTime.UtcNow;
                using (StreamWriter sw = new StreamWriter(@"C:\log\exception.log", true))
                {
                    sw.WriteLine("{0}: <{1}> {2}", time.ToString("yyyy-MM-dd HH:mm:ss"), "Initialization", ex.ToString());
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Sends the whole pending batch to restBootstrapBatch and starts a fresh list. _mutex
        /// stays held for the request, so overlapping 5-second ticks run one after another.
        /// </summary>
        protected void ProcessTimer()
        {
            Log.__LogString(typeof(BaseModule).Name, "Ping ProcessTimer....");

            try
            {
                lock (_mutex)
                {
                    if (stack.Count > 0 && GetSendFlag())
                    {
                        Log.__LogString(typeof(BaseModule).Name, "ProcessTimer....");
                        Log.__LogString(typeof(BaseModule).Name, string.Format("JSON: {0}", JsonConvert.SerializeObject(stack)));

                        // finally restores the flag even when the request throws.
                        SetSendFlag(false);
                        try
                        {
                            WebClient.APIRequest(WebClient.APACHE_HOST, "restBootstrapBatch", JsonConvert.SerializeObject(stack));
                            // Reached only when APIRequest returns normally; on failure the old
                            // list is kept and resent next tick with anything added meanwhile.
                            stack = new List<List<KeyValuePair<string, string>>>();
                        }
                        finally
                        {
                            SetSendFlag(true);
                        }
                    }
                }
                    
            }
            catch (Exception ex)
            {
                try
                {
                    DateTime time = DateTime.UtcNow;
                    using (StreamWriter sw = new StreamWriter(@"C:\log\exception.log", true))
                    {
                        sw.WriteLine("{0}: <{1}> {2}", time.ToString("yyyy-MM-dd HH:mm:ss"), "ProcessTimer", ex.ToString());
                        sw.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Every 4 seconds, passes the raw restReverseList response to CommandFactory.Run.
        /// </summary>
        protected void UpdateReverseCommands()
        {
            Log.__LogString(typeof(BaseModule).Name, "Ping UpdateReverseCommands....");

            try
            {
                lock (_networkMutex)
                {
                    string response = WebClient.APIRequest(WebClient.APACHE_HOST, "restReverseList");
                    Log.__LogString(typeof(BaseModule).Name, string.Format("UpdateReverseCommands JSON <data>={0}", response));
                    CommandFactory.Run(response);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    DateTime time = DateTime.UtcNow;
                    using (StreamWriter sw = new StreamWriter(@"C:\log\exception.log", true))
                    {
                        sw.WriteLine("{0}: <{1}> {2}", time.ToString("yyyy-MM-dd HH:mm:ss"), "UpdateReverseCommands", ex.ToString());
                        sw.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reports serials seen since the last report every 25 seconds; an empty set sends nothing.
        /// </summary>
        protected void UpdateTVsList()
        {
            Log.__LogString(typeof(BaseModule).Name, "Ping UpdateTVsList....");

            try
            {
                lock (_activeTVsMutex)
                {
                    if (activeTVs.Count > 0)
                    {
                        Log.__LogString(typeof(BaseModule).Name, string.Format("UpdateTVsList sends JSON <data>={0}", JsonConvert.SerializeObject(activeTVs)));
                        WebClient.APIRequest(WebClient.APACHE_HOST, "restUpdateTVs", JsonConvert.SerializeObject(activeTVs));
                        // Reset only after a successful send; e.g. AddActiveTV("A") twice and
                        // AddActiveTV("B") send {"A":true,"B":true}, and a failure resends both.
                        activeTVs = new Dictionary<string, bool>();
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    DateTime time = DateTime.UtcNow;
                    using (StreamWriter sw = new StreamWriter(@"C:\log\exception.log", true))
                    {
                        sw.WriteLine("{0}: <{1}> {2}", time.ToString("yyyy-MM-dd HH:mm:ss"), "UpdateTVsList", ex.ToString());
                        sw.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The list reference is stored as given, not copied.
        /// </summary>
        public static void AddToStack(List<KeyValuePair<string, string>> list)
        {
            lock (_mutex)
            {
                stack.Add(list);
            }
        }

        public static void AddActiveTV(string devSN)
        {
            lock (_activeTVsMutex)
            {
                // The indexer overwrites instead of throwing, so a repeated serial is stored once.
                activeTVs[devSN] = true;
            }
        }

        public static void SetSendFlag(bool flag)
        {
            _send = flag;
        }

        public static bool GetSendFlag()
        {
            return _send;
        }
    }
}
