// Stand-in for LotusAPI.HW's PLC drivers. Devices are not rebuilt: each PLC reads from its own
// memory, which a test fills with Write, or, where the environment variable LOTUSAPI_PLC_MEMORY
// names a folder, device X from the file X.bin there, which a try can write.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace LotusAPI.HW
{
    /// <summary>
    /// A setting value that the editors write back through Value; kept in JSON as an object.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter)), Newtonsoft.Json.JsonObject]
    public class Param<T>
    {
        public Param(T value)
        {
            Value = value;
        }

        public T Value { get; set; }

        public static implicit operator T(Param<T> param) => param.Value;

        public override string ToString() => Value?.ToString() ?? "";
    }

    /// <summary>
    /// The output pin of each input, by input number.
    /// </summary>
    public class PinMap
    {
        public List<int> Pins { get; set; } = new List<int>();

        public override string ToString() => string.Join(",", Pins);
    }

    public interface IPLC
    {
        object Setting { get; }

        /// <summary>
        /// The blocks to read; none for a PLC without memory blocks.
        /// </summary>
        IEnumerable<MemoryBlock> Blocks { get; }

        string InputAddress { get; }
        string OutputAddress { get; }
        int InputCount { get; }

        /// <summary>
        /// Size bytes of the device memory from the address, e.g. "D100".
        /// </summary>
        byte[] Read(string address, int size);

        /// <summary>
        /// A range of PLC memory: Size bytes of Device from Address.
        /// </summary>
        public class MemoryBlock
        {
            public string Name { get; set; } = "Block";
            public string Device { get; set; } = "D";
            public int Address { get; set; }
            public int Size { get; set; } = 4;

            private byte[] _data = new byte[0];

            public void SetData(byte[] data) => _data = data;

            /// <summary>
            /// The data read last, as hex bytes.
            /// </summary>
            [Newtonsoft.Json.JsonIgnore]
            public string Contents => string.Join(" ", _data.Select(b => b.ToString("X2")));

            public override string ToString() => $"{Name} {Device}{Address}:{Size}";
        }
    }

    public abstract class PlcBase : IPLC
    {
        private readonly Dictionary<string, byte[]> _memory = new Dictionary<string, byte[]>();

        public abstract object Setting { get; set; }
        public virtual IEnumerable<IPLC.MemoryBlock> Blocks => Enumerable.Empty<IPLC.MemoryBlock>();
        public abstract string InputAddress { get; }
        public abstract string OutputAddress { get; }
        public virtual int InputCount => 32;

        private byte[] Device(string device)
        {
            lock (_memory)
            {
                if (!_memory.TryGetValue(device, out var mem)) _memory[device] = mem = new byte[65536];
                return mem;
            }
        }

        private static (string device, int address) Parse(string address)
        {
            var m = Regex.Match(address ?? "", @"^([A-Za-z]+)(\d+)$");
            return m.Success ? (m.Groups[1].Value.ToUpper(), int.Parse(m.Groups[2].Value)) : ("D", 0);
        }

        /// <summary>
        /// From the device's file where there is one (byte N is address N, bytes past its end
        /// read 0), else from the PLC's own memory.
        /// </summary>
        public byte[] Read(string address, int size)
        {
            var (device, start) = Parse(address);
            string dir = Environment.GetEnvironmentVariable("LOTUSAPI_PLC_MEMORY");
            string file = dir == null ? null : Path.Combine(dir, device + ".bin");
            if (File.Exists(file))
            {
                byte[] mem = File.ReadAllBytes(file);
                return Enumerable.Range(start, size).Select(i => i < mem.Length ? mem[i] : (byte)0).ToArray();
            }
            lock (_memory) return Device(device).Skip(start).Take(size).ToArray();
        }

        public void Write(string address, params byte[] data)
        {
            var (device, start) = Parse(address);
            lock (_memory) data.CopyTo(Device(device), start);
        }
    }
}

namespace LotusAPI.HW.PLC
{
    public class PlcMelsec : DevicePlc<PlcMelsec.MySetting>
    {
        public class MySetting : DeviceSetting
        {
            public string IP { get; set; } = "127.0.0.1";
            public int Port { get; set; } = 5000;
        }
    }

    public class PlcLS : DevicePlc<PlcLS.MySetting>
    {
        public class MySetting : DeviceSetting
        {
            public string IP { get; set; } = "127.0.0.1";
        }
    }

    /// <summary>
    /// A PLC of memory only, for a cell without one.
    /// </summary>
    public class PlcSimulator : DevicePlc<PlcSimulator.MySetting>
    {
        public class MySetting : DeviceSetting
        {
        }
    }

    /// <summary>
    /// Names its inputs and outputs by address rather than by device.
    /// </summary>
    public class PlcSiemens : PlcBase
    {
        public class MySetting
        {
            public string IP { get; set; } = "127.0.0.1";
            public int InputCount { get; set; } = 32;
            public Param<string> InputAddress { get; set; } = new Param<string>("I0");
            public Param<string> OutputAddress { get; set; } = new Param<string>("Q0");
            public Param<PinMap> PinMap { get; set; } = new Param<PinMap>(new PinMap());
            public Param<List<IPLC.MemoryBlock>> MemoryBlocks { get; set; } = new Param<List<IPLC.MemoryBlock>>(new List<IPLC.MemoryBlock>());
        }

        private MySetting _setting = new MySetting();
        public override object Setting { get => _setting; set => _setting = (MySetting)value; }
        public override IEnumerable<IPLC.MemoryBlock> Blocks => _setting.MemoryBlocks.Value;
        public override string InputAddress => _setting.InputAddress;
        public override string OutputAddress => _setting.OutputAddress;
        public override int InputCount => _setting.InputCount;
    }
}

namespace LotusAPI.HW
{
    /// <summary>
    /// The setting of a PLC that names its input and output devices and has memory blocks.
    /// </summary>
    public class DeviceSetting
    {
        public int InputCount { get; set; } = 32;
        public Param<string> InputDevice { get; set; } = new Param<string>("X0");
        public Param<string> OutputDevice { get; set; } = new Param<string>("Y0");
        public Param<PinMap> PinMap { get; set; } = new Param<PinMap>(new PinMap());
        public Param<List<IPLC.MemoryBlock>> MemoryBlocks { get; set; } = new Param<List<IPLC.MemoryBlock>>(new List<IPLC.MemoryBlock>());
    }

    public abstract class DevicePlc<TSetting> : PlcBase where TSetting : DeviceSetting, new()
    {
        private TSetting _setting = new TSetting();
        public override object Setting { get => _setting; set => _setting = (TSetting)value; }
        public override IEnumerable<IPLC.MemoryBlock> Blocks => _setting.MemoryBlocks.Value;
        public override string InputAddress => _setting.InputDevice;
        public override string OutputAddress => _setting.OutputDevice;
        public override int InputCount => _setting.InputCount;
    }

    public class PlcFuji : DevicePlc<PlcFuji.MySetting>
    {
        public class MySetting : DeviceSetting
        {
            public string IP { get; set; } = "127.0.0.1";
        }
    }

    /// <summary>
    /// A PLC without memory blocks.
    /// </summary>
    public class PlcAB : PlcBase
    {
        public class MySetting
        {
            public string IP { get; set; } = "127.0.0.1";
            public Param<string> InputDevice { get; set; } = new Param<string>("I0");
            public Param<string> OutputDevice { get; set; } = new Param<string>("O0");
            public Param<PinMap> PinMap { get; set; } = new Param<PinMap>(new PinMap());
        }

        private MySetting _setting = new MySetting();
        public override object Setting { get => _setting; set => _setting = (MySetting)value; }
        public override string InputAddress => _setting.InputDevice;
        public override string OutputAddress => _setting.OutputDevice;
    }
}
