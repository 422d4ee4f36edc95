using System;

namespace Bravevia.IMotion.Servo
{
    /// <summary>Operating state of a drive.</summary>
    [Flags]
    public enum DriverMode
    {
        None = 0,
        Servo = 1,
        Motion = 2,
        Normal = Servo | Motion,
        ServoOn = 4,
        Fault = 8,
        Simulation = 16,
        All = Normal | ServoOn | Fault | Simulation
    }

    /// <summary>How the drive is reached.</summary>
    public enum DeviceType
    {
        None = 0,
        USB,
        Simulation
    }

    /// <summary>How a target operation runs.</summary>
    public enum ExecuteMode
    {
        /// <summary>Synchronous; the result is meaningful.</summary>
        Wait,
        /// <summary>In the background.</summary>
        Task,
        /// <summary>In the background, logging the result.</summary>
        Log,
        /// <summary>In the background, as fast as possible (periodic refresh).</summary>
        HighSpeed
    }
}
