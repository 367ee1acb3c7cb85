/*
 * Writes entries of every EventLogEntryType to the Windows Application event log under one fixed
 * source name. Each public Write method only chooses the entry type and forwards to WriteMessage.
 * WriteMessage first makes sure the source is registered and then writes the entry, so callers
 * need no setup step beforehand. One shared instance is created lazily and handed out through
 * Instance.
 */
using System;
using System.Diagnostics;

namespace Galritec
{
    /// <summary>
    /// Writes messages to the Windows event log.
    /// </summary>
    public class IntegradorEventViewerLog
    {

        /// <summary>
        /// Key to log the error messages.
        /// </summary>
        protected const string Source = "Único Integrador";
        protected const string LogName = "Application";

        public IntegradorEventViewerLog()
        {
        }

        /// <summary>
        /// Singleton implementation to be called anywhere in this application.
        /// </summary>
        private static IntegradorEventViewerLog instance;
        /// <summary>
        /// The instance is created on first access. The second null check inside the lock stops two
        /// threads that both saw null from each building an instance.
        /// </summary>
        public static IntegradorEventViewerLog Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (typeof(IntegradorEventViewerLog))
                    {
                        if (instance == null)
                            instance = new IntegradorEventViewerLog();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Registers the source under the Application log only when it is not registered yet, so
        /// every call after the first does nothing.
        /// </summary>
        protected void checkKey()
        {
            if (!EventLog.SourceExists(Source))
                EventLog.CreateEventSource(Source, LogName);
        }

        public void WriteMessageError(string pMessage, int pEventId = 101, short pCategory = 1)
        {
            WriteMessage(pMessage, EventLogEntryType.Error, pEventId, pCategory);
        }

        public void WriteMessageWarning(string pMessage, int pEventId = 101, short pCategory = 1)
        {
            WriteMessage(pMessage, EventLogEntryType.Warning, pEventId, pCategory);
        }

        public void WriteMessageInformation(string pMessage, int pEventId = 101, short pCategory = 1)
        {
            WriteMessage(pMessage, EventLogEntryType.Information, pEventId, pCategory);
        }

        public void WriteMessageSuccessAudit(string pMessage, int pEventId = 101, short pCategory = 1)
        {
            WriteMessage(pMessage, EventLogEntryType.SuccessAudit, pEventId, pCategory);
        }

        public void WriteMessageFailureAudit(string pMessage, int pEventId = 101, short pCategory = 1)
        {
            WriteMessage(pMessage, EventLogEntryType.FailureAudit, pEventId, pCategory);
        }

        private void WriteMessage(string pMessage, EventLogEntryType pEventLogEntryType, int pEventId = 101, short pCategory = 1)
        {
            // The source check runs before each write, so WriteEntry is never called for a source
            // that has not been created.
            checkKey();
            EventLog.WriteEntry(Source, pMessage, pEventLogEntryType, pEventId, pCategory);
        }
    }

}
