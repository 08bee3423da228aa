// Stand-in for the robot controller's API (not the real API): its I/O system. The signals come
// from a plain text table, one signal a line: name, type (DI, DO, GI, GO, AI or AO) and device.
// Its path is the setting RPC_SIGNAL_TABLE, by default signals.txt beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using StandIns;

namespace DRAVEVIO.Robotics.Controllers.IOSystemDomain
{
    public delegate void SignalChangedEventHandler(object sender, SignalChangedEventArgs e);

    public class SignalChangedEventArgs : EventArgs
    {
    }

    /// <summary>The one value of a signal, shared by every signal object that names it.</summary>
    internal class SignalValue
    {
        public SignalValue(string type, string device)
        {
            Type = type;
            Device = device;
        }

        public string Type { get; private set; }
        public string Device { get; private set; }
        public double Value { get; private set; }

        /// <summary>Raised on every write, on the writing thread.</summary>
        public event Action Written;

        /// <summary>Raised when a write changes the value, on the writing thread.</summary>
        public event Action Changed;

        public void Write(double value)
        {
            bool changed = value != Value;
            Value = value;
            if (Written != null) Written();
            if (changed && Changed != null) Changed();
        }
    }

    /// <summary>The I/O bus of this machine's one controller, loaded once from the signal table,
    /// with a power source attached on the signals of each arc system it holds.</summary>
    internal class IOBus
    {
        private static readonly object Lock = new object();
        private static IOBus _current;
        private readonly Dictionary<string, SignalValue> _signals = new Dictionary<string, SignalValue>();

        private IOBus(string table)
        {
            Table = table;
            foreach (string line in File.ReadAllLines(table))
            {
                string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 3)
                {
                    _signals[parts[0]] = new SignalValue(parts[1], parts[2]);
                }
            }
            for (int arc = 1; Find("goRpc" + arc + "FrameID") != null; arc++)
            {
                new PowerSource(this, arc);
            }
        }

        public string Table { get; private set; }

        public static IOBus Current
        {
            get
            {
                string table = Environment.GetEnvironmentVariable("RPC_SIGNAL_TABLE")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "signals.txt");
                lock (Lock)
                {
                    if (_current == null || _current.Table != table)
                    {
                        _current = new IOBus(table);
                    }
                    return _current;
                }
            }
        }

        public SignalValue Find(string name)
        {
            SignalValue value;
            return _signals.TryGetValue(name, out value) ? value : null;
        }
    }

    public class IOSystem
    {
        private readonly IOBus _bus;

        internal IOSystem(IOBus bus)
        {
            _bus = bus;
        }

        /// <summary>A new signal object over the named signal's one value.</summary>
        public Signal GetSignal(string name)
        {
            SignalValue value = _bus.Find(name);
            if (value == null)
            {
                throw new ArgumentException("No signal " + name);
            }
            switch (value.Type[0])
            {
                case 'G':
                    return new GroupSignal(value);
                case 'A':
                    return new AnalogSignal(value);
                default:
                    return new DigitalSignal(value);
            }
        }
    }

    public abstract class Signal : IDisposable
    {
        private readonly SignalValue _value;
        private SignalChangedEventHandler _changed;

        internal Signal(SignalValue value)
        {
            _value = value;
        }

        /// <summary>Raised when the value changes, on the thread that changed it.</summary>
        public event SignalChangedEventHandler Changed
        {
            add
            {
                lock (_value)
                {
                    if (_changed == null) _value.Changed += RaiseChanged;
                    _changed += value;
                }
            }
            remove
            {
                lock (_value)
                {
                    _changed -= value;
                    if (_changed == null) _value.Changed -= RaiseChanged;
                }
            }
        }

        public float Value
        {
            get { return (float)_value.Value; }
            set { _value.Write(value); }
        }

        internal SignalValue Shared
        {
            get { return _value; }
        }

        private void RaiseChanged()
        {
            SignalChangedEventHandler changed = _changed;
            if (changed != null) changed(this, new SignalChangedEventArgs());
        }

        /// <summary>Ends this object's subscriptions.</summary>
        public void Dispose()
        {
            lock (_value)
            {
                _value.Changed -= RaiseChanged;
                _changed = null;
            }
        }
    }

    public class DigitalSignal : Signal
    {
        internal DigitalSignal(SignalValue value) : base(value)
        {
        }
    }

    public class AnalogSignal : Signal
    {
        internal AnalogSignal(SignalValue value) : base(value)
        {
        }
    }

    public class GroupSignal : Signal
    {
        internal GroupSignal(SignalValue value) : base(value)
        {
        }

        public UInt32 GroupValue
        {
            get { return (UInt32)Shared.Value; }
            set { Shared.Write(value); }
        }
    }
}
