/*
 * For each axis, builds one Parameter per P element of the named table and seeds the drive's cell
 * with its default and range. Parameters outside the model stay in the list but disabled. The list
 * then goes to a ParameterManagement, and raw address access passes to the drive under the shared
 * drive lock.
 */
using System.Collections.Generic;
using System.Linq;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Data;

namespace Bravevia.IMotion.Servo
{
    /// <summary>The parameter table ("Param") or object dictionary ("ObjectParam") of the drive's model.</summary>
    public class ParameterTarget : BaseParamTarget
    {
        public ParameterTarget(Driver driver, string name)
            : base(driver, name == "ObjectParam" ? "object dictionary" : "parameter", new ParameterConfig())
        {
            // An unknown model id falls back to the first configured model, whose Name the Models
            // check then uses.
            var model = DriveConfig.Instance[driver.OriginalModel] ?? DriveConfig.Instance.Items.First();
            var table = model.GetTable(name);
            var categories = table.Elements("Category").Select(e => new Category(e)).ToArray();
            // AllAxes is filled by Driver.Open, so a target built before Open has no axes and no
            // parameters.
            var axes = driver.AllAxes;
            var parameters = new List<Parameter>();
            foreach (var axis in axes)
            {
                (Config as ParameterConfig).PrCategories[axis] = categories;
                foreach (var e in table.Elements("P"))
                {
                    var p = Parameter.FromXml(e);
                    p.Axis = axis;
                    p.Driver = driver;
                    parameters.Add(p);
                    // A parameter that only other models have is not in this drive.
                    var models = (string)e.Attribute("Models");
                    // Names match exactly: Models "A,B" keeps the parameter for model B and
                    // disables it for model C; no attribute keeps it for every model.
                    if (models == null || models.Split(',').Contains(model.Name))
                    {
                        lock (Parameter.DriveSync)
                            driver.InitValue(axis, p.Register, p.DEFValue, p.Minimum, p.Maximum);
                    }
                    else
                    {
                        p.Enabled = false;
                    }
                }
            }
            Management = new ParameterManagement { Source = ParameterSource.Device, DriveModel = driver.OriginalModel, DSPVersion = driver.DspVersion, FPGAVersion = driver.FpgaVersion };
            Management.SetAxes(axes);
            Management.SetParameters(parameters);
        }

        public bool ReadFromAddress(byte type, uint address, out int value)
        {
            lock (Parameter.DriveSync)
                return Driver.ReadAddress(type, address, out value);
        }

        public bool WriteToAddress(byte type, uint address, int value)
        {
            lock (Parameter.DriveSync)
                return Driver.WriteAddress(type, address, value);
        }
    }
}
