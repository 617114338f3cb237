/*
 * Keeps listeners per notification id and, when SendNotification runs, calls them in the order
 * they were added. Sending an id that nobody listens for does nothing and builds no Notification.
 * Listeners run on a copy of the list, so one may add or remove listeners, itself included, during
 * a send without breaking the loop; such changes apply from the next send.
 */
using System;
using System.Collections.Generic;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// Hands each notification to the listeners of its id.
    /// </summary>
    public class NotificationController : Singleton<NotificationController>
    {
        private readonly Dictionary<uint, List<Action<Notification>>> listeners = new Dictionary<uint, List<Action<Notification>>>();

        public void SendNotification(uint name, object[] args = null)
        {
            List<Action<Notification>> list;
            if (!listeners.TryGetValue(name, out list))
            {
                return;
            }
            Notification notification = new Notification(name, args);
            foreach (Action<Notification> listener in new List<Action<Notification>>(list))
            {
                listener(notification);
            }
        }

        internal void AddListener(uint name, Action<Notification> listener)
        {
            if (!listeners.ContainsKey(name))
            {
                listeners[name] = new List<Action<Notification>>();
            }
            // Adding the same delegate twice makes it run twice per send.
            listeners[name].Add(listener);
        }

        internal void RemoveListener(uint name, Action<Notification> listener)
        {
            List<Action<Notification>> list;
            if (listeners.TryGetValue(name, out list))
            {
                // List.Remove drops only the first equal delegate. The id's list stays in the
                // dictionary even when it becomes empty.
                list.Remove(listener);
            }
        }
    }
}
