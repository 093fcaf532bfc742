/*
 * Routes setting changes that arrive through EventsProxy to listeners. Components either register
 * a callback per key in a static dictionary or subscribe to a global event. When an
 * "onSettingChange" message arrives, that key's callbacks run first and the global event second.
 * At Start this component sends a "listSettings" message.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PelsaLio.ULWP.Settings {

    public class Settings : MonoBehaviour {

		protected const string EVENTS_PROXY_HANDLER_ID = "ulwp.settings";

		public delegate void OnSettingChangeCallback(string key, string value);
		public static event OnSettingChangeCallback OnSettingChange;
		/// <summary>
		/// Static, so callbacks can register whether or not a Settings instance exists. Several
		/// callbacks on one key are combined into a single multicast delegate.
		/// </summary>
		protected static Dictionary<string, OnSettingChangeCallback> onSettingChangeListeners = new Dictionary<string, OnSettingChangeCallback>();

		/// <summary>
		/// The sender is looked up on every access rather than cached.
		/// </summary>
		protected Common.EventsProxy.IEventsSender eventsSender{
			get{
				return Common.EventsProxy.GetSender(EVENTS_PROXY_HANDLER_ID);
			}
		}

        protected void Awake() {
			Common.EventsProxy.RegisterListener(EVENTS_PROXY_HANDLER_ID, OnEventListener);


        }

        void Start() {
			// Sent from Start, after every object loaded with the scene has run Awake, so
			// SettingController registrations are already in place.
			eventsSender.Send("listSettings", string.Empty);
        }

		public void OnEventListener(Common.EventsProxyMessage message, Common.EventsProxy.IEventsSender sender){
			if (message.GetMessageId().Equals("onSettingChange")) {
				Dictionary <string, string> parameters = message.GetDataParameters();

				// Both entries must be present; a missing one makes the indexer throw
				// KeyNotFoundException.
				string key = parameters["key"];
				string value = parameters["value"];
				if (onSettingChangeListeners.ContainsKey(key)) {
					onSettingChangeListeners[key].Invoke(key, value);
				}

				if (OnSettingChange != null) {
					OnSettingChange.Invoke(key, value);
				}
			}
		}
			
		public static void RegisterListener(string key, OnSettingChangeCallback callback){
			if(!onSettingChangeListeners.ContainsKey(key)){
				onSettingChangeListeners[key] = callback;
			}else{
				onSettingChangeListeners[key] += callback;
			}
		}

		/// <summary>
		/// Removing the last delegate removes the key.
		/// </summary>
		public static void UnregisterListener(string key, OnSettingChangeCallback callback){
			if(onSettingChangeListeners.ContainsKey(key)){
				onSettingChangeListeners[key] -= callback;
				if(onSettingChangeListeners[key] == null){
					onSettingChangeListeners.Remove(key);
				}
			}
		}

        /// <summary>
        /// Clears the static registry for every key, including callbacks from components that still
        /// exist.
        /// </summary>
        private void OnDestroy() {
            OnSettingChange = null;
            onSettingChangeListeners.Clear();
        }
    }
}
