/*
 * Wraps one message from the phone side: its id and a data text that GetDataParameters decodes
 * into a dictionary. Example.SendSetting builds data in this form, so "key=Title&value=A%20B"
 * gives Title under key and "A B" under value.
 */
using System;
using System.Collections.Generic;

namespace PelsaLio.Common {
    public class EventsProxyMessage {
        protected string messageId;
        protected string data;

        public EventsProxyMessage(string messageId, string data) {
            this.messageId = messageId;
            this.data = data;
        }

        public string GetMessageId() {
            return messageId;
        }

        /// <summary>
        /// The data holds name=value pairs joined by '&', names and values percent-encoded; a name
        /// without '=' gets an empty value.
        /// </summary>
        public Dictionary<string, string> GetDataParameters() {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (string pair in data.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries)) {
                string[] parts = pair.Split(new char[] { '=' }, 2);
                // A repeated name keeps its last value, and splitting at the first '=' only leaves
                // later ones in the value, so "a=1=2" gives "1=2".
                parameters[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : string.Empty;
            }
            return parameters;
        }
    }
}
