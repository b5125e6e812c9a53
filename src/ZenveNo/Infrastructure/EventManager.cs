using System;
using System.Collections.Generic;

namespace ZenveNo.Infrastructure
{
    public delegate bool InstallerEventHandler(object sender, EventArgs e);

    public delegate void PipeCmdDelegate(PipeCmdEventArgs e);

    /// <summary>
    /// Named installer events: any part may register a handler for a name or dispatch it.
    /// </summary>
    public class EventManager
    {
        private static readonly EventManager _instance = new EventManager();
        private readonly Dictionary<string, List<InstallerEventHandler>> _events = new Dictionary<string, List<InstallerEventHandler>>();

        public static EventManager GetManager()
        {
            return _instance;
        }

        public void AddEvent(string name, InstallerEventHandler handler)
        {
            lock (_events)
            {
                if (!_events.ContainsKey(name)) _events[name] = new List<InstallerEventHandler>();
                _events[name].Add(handler);
            }
        }

        public void DispatchEvent(string name, object sender)
        {
            List<InstallerEventHandler> handlers;
            lock (_events)
            {
                if (!_events.TryGetValue(name, out handlers)) return;
                handlers = new List<InstallerEventHandler>(handlers);
            }
            foreach (var handler in handlers) handler(sender, EventArgs.Empty);
        }
    }
}
