/*
 * Buffers timestamped log lines in memory and writes them out in batches through TrackingLog. A
 * single instance is created lazily by GetLog. Info appends under a static lock. A timer flushes
 * the buffer every two seconds, pausing itself during each flush.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Galritec.Cloud.Model;
using Galritec.Integrador.Framework.Concret.V1;
using Galritec.Model;

namespace Galritec.Integrador.Framework
{
    public class LogAppender : ILogAppender, IDisposable
    {
        private static object _lock = new object();
        private StringBuilder _sb;
        private ManagerUserModel _user;
        private CancellationTokenSource _tokenSource;
        private Timer _timer;
        private bool _isDisposed;

       
        private static LogAppender _logger;

        /// <summary>
        /// Creation is not locked, and the user is used only by the call that creates the instance;
        /// later calls return it unchanged.
        /// </summary>
        public static ILogAppender GetLog(ManagerUserModel user = null)
        {
            if (_logger == null)
            {
                _logger = new LogAppender(user);
            }

            return _logger;
        }

        private LogAppender(ManagerUserModel user)
        {
            _sb = new StringBuilder();
            _tokenSource = new CancellationTokenSource();
            _user = user;
            _timer = new Timer(FlushCallback, this, TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(2));
        }

        private void FlushCallback(object state)
        {
            try
            {
                var log = (LogAppender)state;
                if (log._isDisposed)
                    return;
                // Stopping the timer before flushing and restarting it afterwards keeps a slow
                // SaveLog from overlapping the next tick.
                log._timer.Change(-1, -1);
                log.Flush();
                log._timer.Change(TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(2));
            }
            catch
            {
            }
        }

        public void Flush()
        {
            lock (_lock)
            {
                try
                {

                    var msg = _sb.ToString();
                    if (!string.IsNullOrWhiteSpace(msg))
                        TrackingLog.SaveLog(_user, msg);
                    // The clear sits inside the same try as SaveLog, so if SaveLog throws, the
                    // text stays buffered and is retried on the next flush.
                    _sb.Clear();
                }
                catch
                {
                }
            }
        }

        public void Info(string message)
        {
            lock (_lock)
            {
                var date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                _sb.Append($"{date} - {message}" + Environment.NewLine);
            }
        }

        /// <summary>
        /// The finalizer flushes what is left, stops the timer and clears the static instance so
        /// that GetLog would create a new one.
        /// </summary>
        ~LogAppender()
        {
            if (_isDisposed)
                return;
            Dispose();
            _isDisposed = true;
            _tokenSource.Cancel();
            _timer?.Change(-1, -1);
            _timer?.Dispose();
            _logger = null;
        }

        public void Dispose()
        {
            Flush();
        }
    }
}
