/*
 * Holds parameters as an array that can be narrowed to chosen axes, plus a formula set.
 * ParameterManagement adds the source, firmware versions and model name, which are used for
 * display and copied by Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.Data
{
    /// <summary>A set of parameters, restricted to the axes given with <see cref="SetAxes"/>.</summary>
    public class BaseParameterManagement<T> where T : BaseParameter
    {
        private T[] parameters = new T[0];
        /// <summary>
        /// Null until SetAxes is called; while null, no axis filtering happens.
        /// </summary>
        private List<byte> axes;

        public void SetAxes(IEnumerable<byte> axes) => this.axes = axes.ToList();

        /// <summary>
        /// Without set axes, gives the distinct axes of the stored parameters in first-seen order.
        /// </summary>
        public IEnumerable<byte> GetAxes() => axes ?? parameters.Select(p => p.Axis).Distinct().ToList();

        /// <summary>
        /// Parameters outside the set axes stay in the array and reappear if SetAxes widens the
        /// list.
        /// </summary>
        public T[] GetParameters() => axes == null ? parameters.ToArray() : parameters.Where(p => axes.Contains(p.Axis)).ToArray();

        public void SetParameters(IEnumerable<T> parameters) => this.parameters = parameters.ToArray();
    }

    /// <summary>Formulas of derived parameters. The drive tables here define none.</summary>
    public class ExpressionSet
    {
    }

    public class MultipleSetsParameterManagement<T> : BaseParameterManagement<T> where T : BaseParameter
    {
        private ExpressionSet expressions = new ExpressionSet();

        public ExpressionSet GetExpressions() => expressions;

        public void SetExpressions(ExpressionSet expressions) => this.expressions = expressions;
    }

    public class ParameterManagement : MultipleSetsParameterManagement<Parameter>
    {
        public ParameterSource Source { get; set; }
        public string FPGAVersion { get; set; }
        public string DSPVersion { get; set; }
        public string DriveModel { get; set; }
        public string Description => $"{DriveModel} ({SourceText(Source)})";

        internal static string SourceText(ParameterSource source)
        {
            switch (source)
            {
                case ParameterSource.Device: return Lang.GetText("device");
                case ParameterSource.Default: return Lang.GetText("default value");
                case ParameterSource.Log: return Lang.GetText("log file");
                case ParameterSource.File: return Lang.GetText("current parameters");
                default: return "";
            }
        }

        /// <summary>
        /// The copy holds the same Parameter objects and the same ExpressionSet as this set, so
        /// edits through one show in the other. The filter runs on this set's axis-restricted
        /// parameters, and then the new axes restrict again. For example, with this set on axes 0
        /// and 1 and axes [1] given, filtered axis-0 parameters are stored but GetParameters
        /// returns only axis 1.
        /// </summary>
        public ParameterManagement Clone(IEnumerable<byte> axes, Func<BaseParameter, bool> filter)
        {
            var management = new ParameterManagement { Source = Source, FPGAVersion = FPGAVersion, DSPVersion = DSPVersion, DriveModel = DriveModel };
            management.SetExpressions(GetExpressions());
            management.SetAxes(axes);
            management.SetParameters(GetParameters().Where(p => filter(p)));
            return management;
        }
    }
}
