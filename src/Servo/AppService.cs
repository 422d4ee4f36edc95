using System.Collections.Generic;
using System.Linq;

namespace Bravevia.IMotion.Servo
{
    /// <summary>The connected drive and its targets (cached until Clear or ReInitialize).</summary>
    public static class AppService
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<string, BaseTarget[]> targets = new Dictionary<string, BaseTarget[]>();
        private static Driver driver;
        private static BaseTarget baseTarget;
        private static AlarmTarget alarmTarget;
        private static FirmwareTarget firmwareTarget;

        /// <summary>The connected drive, null when none. Setting it closes the previous one.</summary>
        public static Driver Driver
        {
            get => driver;
            set
            {
                Clear();
                driver = value;
            }
        }

        public static BaseTarget BaseTarget => Get(ref baseTarget, d => new BaseTarget(d));
        public static AlarmTarget AlarmTarget => Get(ref alarmTarget, d => new AlarmTarget(d));
        public static FirmwareTarget FirmwareTarget => Get(ref firmwareTarget, d => new FirmwareTarget(d));
        public static ParameterTarget ParameterTarget => GetTargets("Param").FirstOrDefault() as ParameterTarget;

        /// <summary>"Param" and "ObjectParam": the parameter target of that table; otherwise none.</summary>
        public static BaseTarget[] GetTargets(string name)
        {
            lock (sync)
            {
                if (driver == null || (name != "Param" && name != "ObjectParam")) return new BaseTarget[0];
                if (!targets.TryGetValue(name, out var list))
                    targets[name] = list = new BaseTarget[] { new ParameterTarget(driver, name) };
                return list;
            }
        }

        /// <summary>Closes the drive and drops it and its targets.</summary>
        public static void Clear()
        {
            lock (sync)
            {
                driver?.Close();
                driver = null;
                Reset();
            }
        }

        /// <summary>Rebuilds the targets after the drive's mode changed; true when menus must reload.</summary>
        public static bool ReInitialize(Driver driver)
        {
            lock (sync)
            {
                if (driver == null || driver != AppService.driver) return false;
                Reset();
                return true;
            }
        }

        private static void Reset()
        {
            targets.Clear();
            baseTarget = null;
            alarmTarget = null;
            firmwareTarget = null;
        }

        private static T Get<T>(ref T target, System.Func<Driver, T> create) where T : BaseTarget
        {
            lock (sync)
            {
                return driver == null ? null : target ?? (target = create(driver));
            }
        }
    }
}
