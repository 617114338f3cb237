// Replacement for PureMVC (no package of it is served; not PureMVC's code): one facade holding
// proxies and mediators by name, and notifications routed to the mediators that list them.
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Interfaces
{
    public interface INotification
    {
        string Name { get; }

        object Body { get; }
    }

    public interface IProxy
    {
        string ProxyName { get; }

        void OnRegister();

        void OnRemove();
    }

    public interface IMediator
    {
        string MediatorName { get; }

        IEnumerable<string> ListNotificationInterests { get; }

        void HandleNotification(INotification notification);

        void OnRegister();

        void OnRemove();
    }

    public interface IFacade
    {
        void RegisterProxy(IProxy proxy);

        IProxy RetrieveProxy(string proxyName);

        void RegisterMediator(IMediator mediator);

        IMediator RetrieveMediator(string mediatorName);

        IMediator RemoveMediator(string mediatorName);

        void SendNotification(string notificationName, object body = null);
    }
}

namespace PureMVC.Patterns
{
    public class Notification : INotification
    {
        public Notification(string name, object body)
        {
            Name = name;
            Body = body;
        }

        public string Name { get; private set; }

        public object Body { get; private set; }
    }

    public class Proxy : IProxy
    {
        public const string NAME = "Proxy";

        public Proxy(string proxyName)
        {
            ProxyName = proxyName;
        }

        public string ProxyName { get; private set; }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }

    public class Mediator : IMediator
    {
        public const string NAME = "Mediator";

        public Mediator(string mediatorName)
        {
            MediatorName = mediatorName;
        }

        public string MediatorName { get; private set; }

        public object ViewComponent { get; set; }

        public virtual IEnumerable<string> ListNotificationInterests
        {
            get { return new List<string>(); }
        }

        public virtual void HandleNotification(INotification notification)
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }

    /// <summary>The newest facade made is the one Instance answers.</summary>
    public class Facade : IFacade
    {
        private static IFacade instance;
        private readonly Dictionary<string, IProxy> proxies = new Dictionary<string, IProxy>();
        private readonly Dictionary<string, IMediator> mediators = new Dictionary<string, IMediator>();

        public Facade()
        {
            // Each new facade replaces the one that Instance answers. PureMVC's Facade constructor
            // throws when an instance already exists.
            instance = this;
        }

        public static IFacade Instance
        {
            get { return instance ?? new Facade(); }
        }

        public void RegisterProxy(IProxy proxy)
        {
            proxies[proxy.ProxyName] = proxy;
            proxy.OnRegister();
        }

        public IProxy RetrieveProxy(string proxyName)
        {
            return proxies.TryGetValue(proxyName, out IProxy proxy) ? proxy : null;
        }

        public void RegisterMediator(IMediator mediator)
        {
            if (mediators.ContainsKey(mediator.MediatorName))
            {
                return;
            }
            mediators[mediator.MediatorName] = mediator;
            mediator.OnRegister();
        }

        public IMediator RetrieveMediator(string mediatorName)
        {
            return mediators.TryGetValue(mediatorName, out IMediator mediator) ? mediator : null;
        }

        public IMediator RemoveMediator(string mediatorName)
        {
            IMediator mediator = RetrieveMediator(mediatorName);
            if (mediator != null)
            {
                mediators.Remove(mediatorName);
                mediator.OnRemove();
            }
            return mediator;
        }

        public void SendNotification(string notificationName, object body = null)
        {
            Notification notification = new Notification(notificationName, body);
            foreach (IMediator mediator in new List<IMediator>(mediators.Values))
            {
                // This stub reads interests on every send, so a mediator's changed list applies at
                // once, and it skips mediators that an earlier handler removed during the same
                // send. PureMVC reads a mediator's interests once, when it is registered, and
                // binds them to observers then.
                if (mediators.ContainsValue(mediator) && new List<string>(mediator.ListNotificationInterests).Contains(notificationName))
                {
                    mediator.HandleNotification(notification);
                }
            }
        }
    }
}
