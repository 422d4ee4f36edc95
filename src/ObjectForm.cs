/*
 * Passes the target name straight to ParameterForm and adds no behavior.
 */
namespace IMotionPlus
{
    public class ObjectForm : global::IMotionPlus.ParameterForm
    {
        public ObjectForm(string targetName) : base(targetName)
        {
        }
    }
}
