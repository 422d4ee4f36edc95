using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.Servo
{
    /// <summary>
    /// A table of drive parameters (all axes). Reads and writes reach only parameters bound to this
    /// target's drive; Wait runs at once and returns the result, the other modes run in the background.
    /// </summary>
    public class BaseParamTarget : BaseTarget
    {
        private readonly string description;
        private readonly IParameterConfig config;

        protected BaseParamTarget(Driver driver, string description, IParameterConfig config) : base(driver)
        {
            this.description = description;
            this.config = config;
        }

        public ParameterManagement Management { get; protected set; }
        public IEnumerable<Parameter> Parameters => Management.GetParameters();
        public IEnumerable<Parameter> EffectiveParameters => Parameters.Where(p => !p.IsExternal && p.Enabled);
        public override object Config => config;
        public override string Description => Lang.GetText(description);

        /// <summary>Reads values, range and default of every parameter of the axis.</summary>
        public bool ReadEEPValues(byte axis, ExecuteMode mode, bool showLog)
        {
            var parameters = Parameters.Where(p => p.Axis == axis).ToArray();
            return Run(mode, showLog, () => Read(parameters, false) & Read(parameters, true));
        }

        public bool ReadEEPValues(IEnumerable<Parameter> parameters, ExecuteMode mode, bool showLog)
        {
            var list = parameters.ToArray();
            return Run(mode, showLog, () => Read(list, false));
        }

        public void ReadInfoValues(IEnumerable<Parameter> parameters, ExecuteMode mode)
        {
            var list = parameters.ToArray();
            Run(mode, false, () => Read(list, true));
        }

        /// <summary>Writes each value to the drive's RAM; refusals are kept in each parameter's Status. False: no drive.</summary>
        public bool WriteMultipleParams(IEnumerable<Parameter> parameters, ExecuteMode mode)
        {
            var list = parameters.ToArray();
            return Run(mode, false, () =>
            {
                if (!Driver.IsOpen)
                    return false;
                foreach (var p in list)
                {
                    lock (Parameter.DriveSync)
                        p.Status = Driver.WriteValue(p.Axis, p.Register, p.Value) ? CommunicationStatus.Success : CommunicationStatus.Refused;
                    // The drive's own copy of a detached parameter follows what was written.
                    var own = Parameters.FirstOrDefault(q => q.Axis == p.Axis && q.Register == p.Register);
                    if (p.Status == CommunicationStatus.Success && own != null && own != p && own.Value != p.Value)
                    {
                        own.Value = p.Value;
                        own.Dirty = !ParameterUtil.IsUnsaveable(own);
                    }
                }
                return true;
            });
        }

        /// <summary>Restores the factory values of the axis; code 0 ok, 1 servo on, 0x20 bad axis (see the drive).</summary>
        public bool RollBackParam(byte axis, ExecuteMode mode, out int code)
        {
            lock (Parameter.DriveSync)
                code = Driver.RestoreFactory(axis);
            return code == 0;
        }

        /// <summary>The parameters this target transfers (external ones belong to other devices).</summary>
        public IEnumerable<Parameter> FilterParameters(IEnumerable<Parameter> parameters) => parameters.Where(p => !p.IsExternal);

        /// <summary>Stores the RAM value of the parameter in the drive's EEPROM.</summary>
        internal bool FlushEeprom(Parameter p)
        {
            lock (Parameter.DriveSync)
            {
                if (!Driver.FlushEeprom(p.Axis, p.Register))
                    return false;
            }
            p.Dirty = false;
            return true;
        }

        /// <summary>Values (RAM; Dirty when EEPROM differs) or, with info, the range/default flags. A parameter the drive does not answer for is disabled.</summary>
        private bool Read(Parameter[] parameters, bool info)
        {
            var ok = true;
            foreach (var p in parameters.Where(p => p.Driver == Driver && p.Enabled))
            {
                int ram, eeprom;
                bool read;
                lock (Parameter.DriveSync)
                    read = Driver.ReadValue(p.Axis, p.Register, out ram, out eeprom);
                if (!read)
                {
                    p.Enabled = ok = false;
                }
                else if (info)
                {
                    p.ReadedState |= ParameterReadedStatus.Range | ParameterReadedStatus.Default;
                }
                else
                {
                    p.Value = ram;
                    p.Dirty = ram != eeprom && !ParameterUtil.IsUnsaveable(p);
                    p.ReadedState |= ParameterReadedStatus.Scan;
                }
            }
            return ok;
        }

        private bool Run(ExecuteMode mode, bool showLog, Func<bool> work)
        {
            Func<bool> logged = () =>
            {
                var ok = work();
                if (showLog)
                    LogHelper.Info($"{Description}: {Lang.GetText("read parameters", ok ? Lang.Status.Success : Lang.Status.Fail)}");
                return ok;
            };
            if (mode == ExecuteMode.Wait)
                return logged();
            Task.Run(logged);
            return true;
        }
    }
}
