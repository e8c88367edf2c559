/*
 * Fetches a binary file as bytes and reports it through the static EDownloadCompleted event.
 * Download starts the transfer and a watchdog task that cancels it after five seconds. The
 * completion handler sets a shared flag that stops the watchdog and forwards the outcome.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using NLog;

namespace LanroVel.OTA {
    partial class DownloadBinFileTask {
        /// <summary>
        /// Static and shared by every Download call; the completion handler sets it and the
        /// watchdog reads it.
        /// </summary>
        private static bool _isDownloadCompleted = false;
        public static event Action<Exception, byte[], bool> EDownloadCompleted;
        private static Stopwatch sw = Stopwatch.StartNew();

        public static void Download(string serverUrl) {
            try
            {
                using (WebClient wc = new WebClient()) {
                    _isDownloadCompleted = false;
                    wc.DownloadDataCompleted += Wc_DownloadDataCompleted;
                    wc.DownloadDataAsync(new Uri(serverUrl));
                    sw.Restart();
                    // The watchdog checks the flag every 100 ms for up to 5 seconds, so a timeout
                    // is noticed within about 100 ms.
                    Task.Factory.StartNew(() => {
                        while (sw.Elapsed.TotalSeconds < TimeSpan.FromSeconds(5).TotalSeconds) {
                            if (_isDownloadCompleted) {
                                break;
                            }
                            Thread.Sleep(TimeSpan.FromMilliseconds(100));
                        }
                        if (!_isDownloadCompleted) {
                            wc.CancelAsync();
                            wc.Dispose();
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
            }
        }

        private static void Wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e) {
            _isDownloadCompleted = true;
            // Cancellation and errors both give a null result, so subscribers must check the error
            // and cancelled arguments.
            byte[] result = (e.Error == null && !e.Cancelled) ? e.Result : null;
            EDownloadCompleted?.Invoke(e.Error, result, e.Cancelled);
        }
    }
}
