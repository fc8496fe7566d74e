using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using LotusAPI;
using LotusAPI.HW;
using LotusAPI.HW.PLC;
using LotusAPI.OS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WELDEFEN.Common.WorkCell
{
    /// <summary>
    /// A server that hosts one device of the cell on the cell's messaging while it is started.
    /// </summary>
    public abstract class HwServerBase
    {
        public string Name { get; set; } = "Device";

        /// <summary>
        /// Makes the device for the server's Type.
        /// </summary>
        public abstract void Init();

        public abstract void Start();

        public abstract void Stop();

        public override string ToString() => Name;
    }

    public enum RobotType
    {
        Simulator
    }

    /// <summary>
    /// Publishes its robot's pose on "/{Name}/pose" while started.
    /// </summary>
    public class RobotServer : HwServerBase
    {
        private Publisher _publisher;
        private Timer _timer;

        public RobotServer()
        {
            Init();
        }

        public RobotType Type { get; set; } = RobotType.Simulator;

        /// <summary>
        /// Shown in the property grid, so that a pose typed there is published; not saved.
        /// </summary>
        [JsonIgnore, TypeConverter(typeof(ExpandableObjectConverter))]
        public RobotSimulator Robot { get; private set; }

        public override void Init() => Robot = new RobotSimulator();

        public override void Start()
        {
            Stop();
            _publisher = new Publisher(Name, $"/{Name}/pose");
            _publisher.Start();
            _timer = new Timer(_ => _publisher.Publish(Robot.Pose), null, 0, 200);
        }

        public override void Stop()
        {
            _timer?.Dispose();
            _publisher?.Dispose();
        }
    }

    public enum PlcType
    {
        Melsec,
        LS,
        Siemens,
        Fuji,
        AB,
        Simulator
    }

    /// <summary>
    /// Reads its PLC's memory blocks and publishes them on "/{Name}/data" while started.
    /// </summary>
    public class PlcServer : HwServerBase
    {
        private object _setting;
        private Publisher _publisher;
        private Timer _timer;

        public PlcServer()
        {
            Init();
        }

        public PlcType Type { get; set; } = PlcType.Simulator;

        [JsonIgnore, Browsable(false)]
        public IPLC Plc { get; private set; }

        /// <summary>
        /// The PLC's setting, saved with its kind; a setting read from the configuration is
        /// taken by the next Init.
        /// </summary>
        [JsonProperty(TypeNameHandling = TypeNameHandling.Auto, ObjectCreationHandling = ObjectCreationHandling.Replace)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public object Setting
        {
            get => _setting ?? Plc?.Setting;
            set => _setting = value;
        }

        /// <summary>
        /// A PLC of the kind; it keeps the setting it had when that is of its kind.
        /// </summary>
        public override void Init()
        {
            PlcBase plc;
            switch (Type)
            {
                case PlcType.Melsec: plc = new PlcMelsec(); break;
                case PlcType.LS: plc = new PlcLS(); break;
                case PlcType.Siemens: plc = new PlcSiemens(); break;
                case PlcType.Fuji: plc = new PlcFuji(); break;
                case PlcType.AB: plc = new PlcAB(); break;
                default: plc = new PlcSimulator(); break;
            }
            var setting = _setting ?? Plc?.Setting;
            if (setting?.GetType() == plc.Setting.GetType()) plc.Setting = setting;
            _setting = null;
            Plc = plc;
        }

        public override void Start()
        {
            Stop();
            _publisher = new Publisher(Name, $"/{Name}/data");
            _publisher.Start();
            _timer = new Timer(_ => Publish(), null, 0, 200);
        }

        public override void Stop()
        {
            _timer?.Dispose();
            _publisher?.Dispose();
        }

        /// <summary>
        /// One key per memory block with the block's fields and its bytes as "Data", plus the
        /// input and output bytes as "INPUT" and "OUTPUT".
        /// </summary>
        private void Publish()
        {
            try
            {
                var plc = Plc;
                var data = new JObject();
                foreach (var block in plc.Blocks)
                {
                    var item = JObject.FromObject(block);
                    item["Data"] = new JArray(plc.Read(block.Device + block.Address, block.Size).Select(b => (int)b));
                    data[block.ToString()] = item;
                }
                int ioBytes = (plc.InputCount + 7) / 8;
                data["INPUT"] = new JArray(plc.Read(plc.InputAddress, ioBytes).Select(b => (int)b));
                data["OUTPUT"] = new JArray(plc.Read(plc.OutputAddress, ioBytes).Select(b => (int)b));
                _publisher.Publish(new Json(data));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                Logger.Trace(ex.StackTrace);
            }
        }
    }

    public enum ScannerType
    {
        Simulator
    }

    /// <summary>
    /// Serves "{Name}/server" while started: "Scan" answers Status "OK" and the encoded cloud.
    /// </summary>
    public class ScannerServer : HwServerBase
    {
        private Server _server;

        public ScannerServer()
        {
            Init();
        }

        public ScannerType Type { get; set; } = ScannerType.Simulator;

        [JsonIgnore, Browsable(false)]
        public ScannerSimulator Scanner { get; private set; }

        public override void Init() => Scanner = new ScannerSimulator();

        public override void Start()
        {
            Stop();
            _server = new Server(Name, $"{Name}/server", Handle);
            _server.Start();
        }

        public override void Stop() => _server?.Dispose();

        private JsonResponse Handle(JsonRequest request)
        {
            if (request.Command != "Scan") return new JsonResponse { Status = $"Unknown request: {request.Command}" };
            var response = new JsonResponse { Status = "OK" };
            response.Data.Buffer = Scanner.Scan().Encode();
            return response;
        }
    }

    /// <summary>
    /// A configured PLC, as the PLC monitor lists it.
    /// </summary>
    public class PlcInfo
    {
        public string Name { get; set; }

        public override string ToString() => Name;
    }

    /// <summary>
    /// A configured scanner, as the scanner test lists it.
    /// </summary>
    public class ScannerInfo
    {
        public string Name { get; set; }

        public override string ToString() => Name;
    }
}
