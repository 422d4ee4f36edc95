/*
 * Compares, merges and stores parameter sets. GetDifferences pairs two sets by axis and address
 * and flags what cannot be taken over. AdaptDifferences turns those pairs into detached parameters
 * carrying the incoming values. The parse helpers accept decimal or 0x hex. ParameterHelper writes
 * sets to a ParameterFile XML document and reads them back, logging failures and returning false
 * or null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.Data
{
    /// <summary>
    /// Left or Right is null when the parameter exists only on the other side.
    /// </summary>
    public class ParameterDifference
    {
        internal ParameterDifference(Parameter left, Parameter right, bool isConflict)
        {
            Left = left;
            Right = right;
            IsConflict = isConflict;
        }

        public Parameter Left { get; }
        public Parameter Right { get; }
        /// <summary>The right side cannot be taken over: unknown on the left, or (when values are checked) out of its range.</summary>
        public bool IsConflict { get; }
    }

    public static class ParameterUtil
    {
        public static bool IsInvisible(Parameter p) => p.Attributes.HasFlag(ParameterAttributes.Invisible);
        public static bool IsResearch(Parameter p) => p.Attributes.HasFlag(ParameterAttributes.Research);
        public static bool IsReadOnly(Parameter p) => p.Attributes.HasFlag(ParameterAttributes.ReadOnly);
        public static bool IsUnsaveable(Parameter p) => p.Attributes.HasFlag(ParameterAttributes.Unsaveable);
        public static bool IsRebootEffect(Parameter p) => p.Attributes.HasFlag(ParameterAttributes.Reboot);

        /// <summary>The value is a number (decimal or 0x hex) inside the parameter's range.</summary>
        public static bool CanSetValue(Parameter p, object value) => TryParse(value?.ToString(), out var v) && v >= p.Minimum && v <= p.Maximum;

        /// <summary>
        /// Null becomes empty and fails; surrounding spaces are dropped. A 0x or 0X prefix switches
        /// to unsigned hex, so "0x1F" gives 31 and "0x-1" fails. Decimal allows a sign, so "-12"
        /// gives -12.
        /// </summary>
        internal static bool TryParse(string text, out long value)
        {
            text = text?.Trim() ?? "";
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return long.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Only the 32-bit types are wide; otherwise ToHex keeps 4 digits. So an Int16 value -1
        /// shows as 0xFFFF and an Int32 -1 as 0xFFFFFFFF.
        /// </summary>
        private static bool IsWide(Parameter p) => p.DataType == DataType.Int32 || p.DataType == DataType.UInt32;

        /// <summary>The value as hex in the width of the parameter's data type.</summary>
        internal static string ToHex(Parameter p, long value) => "0x" + (IsWide(p) ? (value & 0xFFFFFFFF).ToString("X8") : (value & 0xFFFF).ToString("X4"));

        /// <summary>Reads hex text (with or without 0x), sign-extended for signed data types.</summary>
        internal static bool TryParseHex(Parameter p, string text, out long value)
        {
            text = text?.Trim() ?? "";
            // Adds the prefix so bare text such as "FF" is still read as hex.
            if (!TryParse(text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? text : "0x" + text, out value))
                return false;
            // The cast keeps the low bits: for Int16, "FFFF" reads 65535 and becomes -1; for
            // Int32, "80000000" becomes -2147483648. Unsigned types keep the positive value.
            if (p.DataType == DataType.Int16)
                value = (short)value;
            else if (p.DataType == DataType.Int32)
                value = (int)value;
            return true;
        }

        /// <summary>Pairs the parameters of both sides by axis and address.</summary>
        public static ParameterDifference[] GetDifferences(IEnumerable<Parameter> left, IEnumerable<Parameter> right, bool checkValues)
        {
            // Each side needs unique (Axis, Address) pairs; ToDictionary throws on a duplicate.
            var l = left.ToDictionary(p => (p.Axis, p.Address));
            var r = right.ToDictionary(p => (p.Axis, p.Address));
            // Union yields the left keys first, then the keys found only on the right.
            return l.Keys.Union(r.Keys).Select(k =>
            {
                l.TryGetValue(k, out var a);
                r.TryGetValue(k, out var b);
                // A right-only pair is always a conflict and a left-only pair never is. With
                // checkValues, a pair on both sides conflicts when the right value falls outside
                // the left range, e.g. left 0~100 and right 150.
                return new ParameterDifference(a, b, a == null || checkValues && b != null && !CanSetValue(a, b.EEPValue));
            }).ToArray();
        }

        /// <summary>Detached copies of the left side carrying the right side's values; right-only parameters as they are.</summary>
        public static IEnumerable<BaseParameter> AdaptDifferences(IEnumerable<ParameterDifference> differences)
        {
            foreach (var d in differences)
            {
                if (d.Left == null)
                {
                    // A right-only parameter is passed on as the same object, not a copy.
                    yield return d.Right;
                    continue;
                }
                // Copy drops the Driver, so setting the result's value does not write the drive.
                // Dirty is carried over from the left side unless the value changed.
                var p = d.Left.Copy();
                if (d.Right != null && d.Right.Value != p.Value)
                {
                    p.Value = d.Right.Value;
                    p.Dirty = true;
                }
                yield return p;
            }
        }
    }

    /// <summary>Parameter files: XML, root ParameterFile, one Management element per set.</summary>
    public static class ParameterHelper
    {
        public static bool Export(string path, ParameterManagement[] managements)
        {
            try
            {
                // Axes come from GetAxes, so a set without set axes stores the axes its parameters
                // use. Null strings are saved as empty attributes.
                new XDocument(new XElement("ParameterFile", managements.Select(m => new XElement("Management",
                    new XAttribute("Source", m.Source), new XAttribute("DriveModel", m.DriveModel ?? ""),
                    new XAttribute("DSPVersion", m.DSPVersion ?? ""), new XAttribute("FPGAVersion", m.FPGAVersion ?? ""),
                    new XAttribute("Axes", string.Join(",", m.GetAxes())),
                    m.GetParameters().Select(p => p.ToXml()))))).Save(path);
                return true;
            }
            catch (Exception e)
            {
                LogHelper.Error(e.Message);
                return false;
            }
        }

        /// <summary>The sets in the file (Source File), or null when it is not a parameter file.</summary>
        public static T[] Deserialize<T>(string path, Func<BaseParameter, bool> filter) where T : ParameterManagement, new()
        {
            try
            {
                var root = XDocument.Load(path).Root;
                if (root.Name != "ParameterFile")
                    return null;
                return root.Elements("Management").Select(e =>
                {
                    var m = new T
                    {
                        Source = ParameterSource.File,
                        DriveModel = (string)e.Attribute("DriveModel"),
                        DSPVersion = (string)e.Attribute("DSPVersion"),
                        FPGAVersion = (string)e.Attribute("FPGAVersion")
                    };
                    // A missing Axes attribute or a bad number throws here and ends in the catch,
                    // so the whole file yields null.
                    m.SetAxes(((string)e.Attribute("Axes")).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse));
                    // A null filter keeps every P element. SetParameters materialises the list
                    // inside the try, so parse errors in parameters are caught too.
                    m.SetParameters(e.Elements("P").Select(Parameter.FromXml).Where(p => filter == null || filter(p)));
                    return m;
                }).ToArray();
            }
            catch (Exception e)
            {
                LogHelper.Error(e.Message);
                return null;
            }
        }

        /// <summary>Spreadsheets of the previous program version are not read by this build.</summary>
        public static void ConvertIMotion1FilesToIMotion2Files(string[] sourceFiles, string targetFile)
        {
            throw new NotSupportedException(Lang.GetText("iMotion1.0 parameter files cannot be converted"));
        }
    }
}
