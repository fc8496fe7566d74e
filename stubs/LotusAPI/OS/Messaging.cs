// Stand-in for LotusAPI.OS, the cell's messaging between nodes (the real one runs across the
// cell's machines): here a plain in-process bus of named topics and request servers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LotusAPI.OS
{
    /// <summary>
    /// A node of the messaging, as the node explorer lists it.
    /// </summary>
    public class NodeInfo
    {
        public string Name { get; set; }
        public string Kind { get; set; }
        public string Address { get; set; }
        public DateTime Started { get; set; }

        public override string ToString() => $"{Name} ({Kind} {Address})";
    }

    public static class AbeoOS
    {
        internal static readonly object Lock = new object();
        internal static readonly List<Node> Nodes = new List<Node>();

        /// <summary>
        /// The nodes running now.
        /// </summary>
        public static NodeInfo[] GetNodes()
        {
            lock (Lock) return Nodes.Select(n => n.Info).ToArray();
        }
    }

    /// <summary>
    /// A node is listed from Start until Dispose.
    /// </summary>
    public abstract class Node : IDisposable
    {
        protected Node(string name, string kind, string address)
        {
            Info = new NodeInfo { Name = name, Kind = kind, Address = address };
        }

        public NodeInfo Info { get; }

        public bool IsRunning
        {
            get { lock (AbeoOS.Lock) return AbeoOS.Nodes.Contains(this); }
        }

        public virtual void Start()
        {
            Info.Started = DateTime.Now;
            lock (AbeoOS.Lock) if (!AbeoOS.Nodes.Contains(this)) AbeoOS.Nodes.Add(this);
        }

        public virtual void Dispose()
        {
            lock (AbeoOS.Lock) AbeoOS.Nodes.Remove(this);
        }
    }

    public class Publisher : Node
    {
        public Publisher(string name, string topic) : base(name, "Publisher", topic)
        {
        }

        /// <summary>
        /// Hands the data to each running subscriber of the topic, off the caller's thread.
        /// </summary>
        public void Publish(object data)
        {
            var json = data as Json ?? Json.FromObject(data);
            List<ISubscriber> subs;
            lock (AbeoOS.Lock) subs = AbeoOS.Nodes.OfType<ISubscriber>().Where(s => s.Topic == Info.Address).ToList();
            foreach (var s in subs) Task.Run(() => s.Receive(json));
        }
    }

    internal interface ISubscriber
    {
        string Topic { get; }
        void Receive(Json data);
    }

    public class Subscriber_<T> : Node, ISubscriber
    {
        private Action<T> _onData;

        public Subscriber_(string name, string topic) : base(name, "Subscriber", topic)
        {
        }

        public string Topic => Info.Address;

        public void SetOnDataReceived(Action<T> onData) => _onData = onData;

        void ISubscriber.Receive(Json data)
        {
            if (!IsRunning) return;
            _onData?.Invoke(typeof(T) == typeof(Json) ? (T)(object)data : data.ToObject<T>());
        }
    }

    public class JsonRequest
    {
        public JsonRequest(string command)
        {
            Command = command;
        }

        public string Command { get; }
    }

    public class ResponseData
    {
        public byte[] Buffer { get; set; }
    }

    public class JsonResponse
    {
        public string Status { get; set; }
        public ResponseData Data { get; set; } = new ResponseData();
    }

    /// <summary>
    /// Answers the requests sent to its address while it runs.
    /// </summary>
    public class Server : Node
    {
        internal readonly Func<JsonRequest, JsonResponse> Handler;

        public Server(string name, string address, Func<JsonRequest, JsonResponse> handler) : base(name, "Server", address)
        {
            Handler = handler;
        }
    }

    public class Client : Node
    {
        private Server _server;

        public Client(string name, string server) : base(name, "Client", server)
        {
        }

        public bool IsConnected => _server != null && _server.IsRunning;

        /// <summary>
        /// Fails when no server runs at the address.
        /// </summary>
        public Task ConnectAsync(int timeoutMs)
        {
            lock (AbeoOS.Lock) _server = AbeoOS.Nodes.OfType<Server>().FirstOrDefault(s => s.Info.Address == Info.Address);
            if (_server == null) throw new TimeoutException($"No server at {Info.Address}");
            Start();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The server's answer; fails when the server stopped or takes longer than the timeout.
        /// </summary>
        public async Task<JsonResponse> SendAsync(JsonRequest request, int timeoutMs)
        {
            if (!IsConnected) throw new InvalidOperationException($"Not connected to {Info.Address}");
            var work = Task.Run(() => _server.Handler(request));
            if (await Task.WhenAny(work, Task.Delay(timeoutMs)) != work) throw new TimeoutException($"{Info.Address} did not answer");
            return await work;
        }

        public void Disconnect()
        {
            _server = null;
            base.Dispose();
        }
    }
}
