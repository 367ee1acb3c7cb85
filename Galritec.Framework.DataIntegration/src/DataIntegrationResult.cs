/*
 * Collects failure messages for an integration run: adding any message sets the error flag to 1,
 * and Clear resets the flag to 0 and empties the list.
 */
using System;
using System.Collections.Generic;

namespace Galritec.Framework.DataIntegration
{
    public class DataIntegrationResult
    {
        private int _error;

        public int error { get { return _error; } }

        private List<String> _messages = new List<String>();

        /// <summary>
        /// Returns the live list, so adding to it directly leaves the error flag unchanged.
        /// </summary>
        public List<String> messages { get { return _messages; } }

        public DataIntegrationResult()
        {
            _messages = new List<String>();
            _error = 0;
        }

        protected void Add(String pMessage)
        {
            _error = 1;
            _messages.Add(pMessage);
        }

        protected void Clear()
        {
            _error = 0;
            _messages.Clear();
        }
    }
}
