/*
 * Puts a drive's memory behind an open-and-linked gate and mirrors the drive's state as properties
 * and events. An attached drive uses the memory of its entry in the attached list and is polled
 * for link and mode; a simulated one gets its own 64 KiB space, and its poll does nothing. Open
 * fills model, axes, mode and versions, then starts the communicator; Close stops it. Property
 * changes and events go through Post, so with a captured context they run later on that thread,
 * and without one at once on the caller's.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.Servo
{
    /// <summary>
    /// A drive: one attached over USB, or a simulated drive model kept in memory. Events are
    /// raised on the thread that created the driver (the UI thread), posted after the call that
    /// caused them.
    /// </summary>
    public class Driver : INotifyPropertyChanged
    {
        private const uint SimulatedStart = 0x0000, SimulatedEnd = 0xFFFF;
        /// <summary>
        /// Captured at construction: a driver made on the UI thread holds that thread's context;
        /// made where none is set, it is null and Post runs actions inline.
        /// </summary>
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private readonly StandInDrive device;
        private readonly DriveConfigItem model;
        private readonly DriveMemory memory;
        private string displayedModel, dspVersion, fpgaVersion;
        private DriverMode mode;

        /// <summary>A drive attached over USB.</summary>
        public Driver(DeviceInfo info)
        {
            // Index picks the attached entry, whose memory is used directly, so reads and writes
            // here act on that device's cells.
            device = StandInDrive.Attached[info.Index];
            memory = device.Memory;
            Communicator = new Communicator(this);
        }

        /// <summary>A simulated drive of the given model.</summary>
        public Driver(DriveConfigItem model)
        {
            this.model = model;
            memory = new DriveMemory(SimulatedStart, SimulatedEnd);
            Communicator = new Communicator(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event Action<bool> OnConnectStatusChanged;
        public event Action<DriverMode> OnModeChanged;
        public event Action OnConnectTypeChanged;
        public event EventHandler<EventArgs<(DriverVersion, BootVersion)>> OnVersionRead;

        public bool IsOpen { get; private set; }
        public DeviceType DeviceType { get; private set; }
        public Communicator Communicator { get; }
        /// <summary>Model id (key of the drive model table).</summary>
        public string OriginalModel { get; private set; }
        public List<byte> AllAxes { get; private set; } = new List<byte>();
        public List<byte> ServoAxes => AllAxes;
        public DriverMode Mode { get => mode; private set => Set(ref mode, value); }
        public string DisplayedModel { get => displayedModel; private set => Set(ref displayedModel, value); }
        public string DspVersion { get => dspVersion; private set => Set(ref dspVersion, value); }
        public string FpgaVersion { get => fpgaVersion; private set => Set(ref fpgaVersion, value); }

        /// <summary>Answers only while open and linked.</summary>
        private bool Online => IsOpen && (device == null || device.Connected);

        /// <summary>Reads model, axes, mode and versions, and starts polling.</summary>
        public void Open()
        {
            if (device != null)
            {
                OriginalModel = device.Model;
                AllAxes = device.Axes.ToList();
                Mode = device.Mode;
                DspVersion = device.DspVersion;
                FpgaVersion = device.FpgaVersion;
                DeviceType = DeviceType.USB;
            }
            else
            {
                OriginalModel = model.Name;
                AllAxes = model.Axes.ToList();
                Mode = DriverMode.Simulation;
                DspVersion = FpgaVersion = "-";
                DeviceType = DeviceType.Simulation;
            }
            DisplayedModel = OriginalModel;
            // IsOpen turns true only after the properties are filled, so calls gated by Online
            // fail until the model and axes are known.
            IsOpen = true;
            Communicator.Channel.Status = ChannelStatus.Open;
            Communicator.Start();
            // Posted in this order, handlers see version, then connect type, then connect status
            // true, all after Open returns when a context exists.
            Post(() => OnVersionRead?.Invoke(this, new EventArgs<(DriverVersion, BootVersion)>((new DriverVersion(), new BootVersion()))));
            Post(() => OnConnectTypeChanged?.Invoke());
            Post(() => OnConnectStatusChanged?.Invoke(true));
        }

        public void Close()
        {
            // Returns early when closed, so a second Close posts no second disconnect event.
            if (!IsOpen) return;
            // Polling stops before IsOpen turns false; Poll itself returns at once when IsOpen is
            // false.
            Communicator.Stop();
            Communicator.Channel.Status = ChannelStatus.Closed;
            IsOpen = false;
            Post(() => OnConnectStatusChanged?.Invoke(false));
        }

        /// <summary>Called by the communicator: follows the link state and the drive's mode.</summary>
        internal void Poll()
        {
            // Runs on a timer thread; a simulated drive has no device and returns here.
            if (device == null || !IsOpen) return;
            Communicator.Channel.Status = device.Connected ? ChannelStatus.Open : ChannelStatus.Error;
            var m = device.Mode;
            // The mode is followed only while linked, and an unchanged mode posts nothing.
            if (!device.Connected || m == Mode) return;
            Mode = m;
            // The local m is captured so the handler gets this poll's mode even if Mode changes
            // before the post runs.
            Post(() => OnModeChanged?.Invoke(m));
        }

        public bool ReadValue(byte axis, int address, out int ram, out int eeprom)
        {
            // The outs are set first because the && skips the memory call when offline; an offline
            // read then gives false with 0 and 0.
            ram = eeprom = 0;
            return Online && memory.ReadValue(axis, address, out ram, out eeprom);
        }

        /// <summary>Sets the RAM value; false when the address is unknown or the value out of range.</summary>
        public bool WriteValue(byte axis, int address, int value) => Online && memory.WriteValue(axis, address, value);

        public bool FlushEeprom(byte axis, int address) => Online && memory.FlushEeprom(axis, address);

        /// <summary>0 ok, 1 servo on, 2 failed, 0x20 bad axis.</summary>
        public int RestoreFactory(byte axis)
        {
            // Checks run in this order, so an unknown axis gives 0x20 even when offline or servo
            // on; only a Mode exactly equal to ServoOn gives 1.
            if (!AllAxes.Contains(axis)) return 0x20;
            if (Mode == DriverMode.ServoOn) return 1;
            if (!Online) return 2;
            memory.RestoreFactory(axis);
            return 0;
        }

        /// <summary>Seeds the drive's parameter table; no-op for an address already there.</summary>
        public void InitValue(byte axis, int address, int factory, int min, int max) => memory.InitValue(axis, address, factory, min, max);

        public bool ReadAddress(byte type, uint address, out int value)
        {
            value = 0;
            return Online && memory.ReadAddress(type, address, out value);
        }

        public bool WriteAddress(byte type, uint address, int value) => Online && memory.WriteAddress(type, address, value);

        /// <summary>Alarm codes the axis reports.</summary>
        public int[] ReadAlarms(byte axis) => Read(memory.Alarms, axis);

        /// <summary>Alarm codes the axis ignores.</summary>
        public int[] ReadAlarmMask(byte axis) => Read(memory.Masks, axis);

        public void WriteAlarmMask(byte axis, IEnumerable<int> codes)
        {
            // Replaces the whole mask of the axis and drops repeats, so 17, 17, 21 is stored as
            // 17, 21; there is no open or axis check.
            lock (memory.Masks) memory.Masks[axis] = codes.Distinct().ToList();
        }

        private static int[] Read(Dictionary<byte, List<int>> table, byte axis)
        {
            // Locks the same dictionary that WriteAlarmMask locks and returns a copy, or an empty
            // array for an axis never set.
            lock (table) return table.TryGetValue(axis, out var codes) ? codes.ToArray() : new int[0];
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            // Unchanged values post nothing; the name comes from the calling property, such as
            // Mode.
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            Post(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name)));
        }

        private void Post(Action action)
        {
            // context.Post queues the action, so it runs after the current call returns, on the
            // context's thread.
            if (context == null) action();
            else context.Post(_ => action(), null);
        }
    }
}
