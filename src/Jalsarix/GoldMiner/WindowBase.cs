/*
 * Subclasses name the notification ids to hear through AddNotify and handle them in HandleNoti.
 * Open must run before Close. Close unregisters exactly the ids in the list that Open saved, using
 * the same HandleNoti of this instance. InitWindow always gets a newly made BaseWindowContextData,
 * and Open records the window id before any listener or InitWindow runs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// A gold-miner window. Opening it listens for the notifications AddNotify lists and runs
    /// InitWindow; closing stops listening, runs OnDestroyWindow and destroys the view.
    /// </summary>
    public abstract class WindowBase : MonoBehaviour
    {
        protected WindowID _WindowID;
        protected List<uint> notifyList = new List<uint>();
        private List<uint> listened = new List<uint>();

        protected abstract void InitWindow(BaseWindowContextData baseWindowContextData);

        protected abstract void OnDestroyWindow();

        /// <summary>
        /// By default this returns the notifyList field itself, so a subclass may fill that field
        /// instead of overriding this method.
        /// </summary>
        protected virtual List<uint> AddNotify()
        {
            return notifyList;
        }

        protected virtual void HandleNoti(Notification notification)
        {
        }

        internal void Open(WindowID windowID)
        {
            _WindowID = windowID;
            listened = AddNotify();
            foreach (uint name in listened)
            {
                // Each use of HandleNoti makes a new delegate, but delegates for the same method
                // and target compare equal, which lets RemoveListener find it again.
                Singleton<NotificationController>.Instance.AddListener(name, HandleNoti);
            }
            InitWindow(new BaseWindowContextData());
        }

        internal void Close()
        {
            foreach (uint name in listened)
            {
                Singleton<NotificationController>.Instance.RemoveListener(name, HandleNoti);
            }
            OnDestroyWindow();
            Destroy(gameObject);
        }
    }
}
