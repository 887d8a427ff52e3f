/*
 * Plugs request handling into ASP.NET as an HTTP module: Init subscribes to the start and end of
 * every request. Each handler forces the en-US culture on the current thread and runs its work. It
 * ignores the ThreadAbortException that Response.End raises and appends any other exception to a
 * fixed file under C:\log.
 */
using System;
using System.Web;
using System.Globalization;
using System.Threading;
using System.IO;

namespace Hotel_TV_Request_Handler
{
    class RequestModule : BaseModule, IHttpModule
    {
        public void Dispose() {
            ProcessTimer();
        }

        public void Init(HttpApplication context)
        {
            Initialization();
            context.BeginRequest += new EventHandler(ProcessRequest);
            context.EndRequest += new EventHandler(EndRequest);
        }

        private void ProcessRequest(object source, EventArgs e) {
            try {
                // Fixes number and date formatting to en-US for everything this thread does during
                // the request.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                RequestFactory.Run((HttpApplication)source);
            } catch (ThreadAbortException) {

            } catch (Exception ex) {
                String nowDate = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");

                // Written directly rather than through Log, so exceptions are recorded even when
                // debug logging is off.
                using (StreamWriter writetext = new StreamWriter(@"C:\log\exception.log", true)) {
                    writetext.WriteLine("{0}: <{1}> {2}", nowDate, "ProcessRequest", ex.ToString());
                    writetext.Close();
                }
            }
        }

        /// <summary>
        /// Ends every response at EndRequest, including URLs that RequestFactory did not route.
        /// </summary>
        private void EndRequest(object source, EventArgs e) {
            try {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                ((HttpApplication)source).Response.End();
            } catch (ThreadAbortException) {

            } catch (Exception ex) {
                String nowDate = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");

                using (StreamWriter writetext = new StreamWriter(@"C:\log\exception.log", true)) {
                    writetext.WriteLine("{0}: <{1}> {2}", nowDate, "EndRequest", ex.ToString());
                    writetext.Close();
                }
            }
        }
    }
}
