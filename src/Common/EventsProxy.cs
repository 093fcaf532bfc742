using System;
using System.Collections.Generic;

namespace PelsaLio.Common {
    /// <summary>
    /// Messages on named channels between the wallpaper and the phone side. The phone side hands a
    /// message in through HandleMessage and hears what a sender sends through MessageSent.
    /// </summary>
    public class EventsProxy {

        public interface IEventsSender {
            void Send(string messageId, string data);
        }

        public delegate void EventListener(EventsProxyMessage message, IEventsSender sender);

        /// <summary>
        /// Raised with the channel, the message id and the data of every message a sender sends.
        /// </summary>
        public static event Action<string, string, string> MessageSent;

        /// <summary>
        /// One listener per channel; registering again replaces it, as a reloaded scene does.
        /// </summary>
        protected static Dictionary<string, EventListener> listeners = new Dictionary<string, EventListener>();

        public static IEventsSender GetSender(string handlerId) {
            return new Sender(handlerId);
        }

        public static void RegisterListener(string handlerId, EventListener listener) {
            listeners[handlerId] = listener;
        }

        /// <summary>
        /// Calls the channel's listener, if there is one, with a sender on the same channel.
        /// </summary>
        public static void HandleMessage(string handlerId, string messageId, string data) {
            EventListener listener;
            if (listeners.TryGetValue(handlerId, out listener)) {
                listener(new EventsProxyMessage(messageId, data), GetSender(handlerId));
            }
        }

        protected class Sender : IEventsSender {
            protected string handlerId;

            public Sender(string handlerId) {
                this.handlerId = handlerId;
            }

            public void Send(string messageId, string data) {
                if (MessageSent != null) {
                    MessageSent(handlerId, messageId, data);
                }
            }
        }
    }
}
