/*
 * Ties a functional area to its drive; subclasses override Config and Description, which default
 * to null and empty.
 */
namespace Bravevia.IMotion.Servo
{
    /// <summary>A functional area of a drive.</summary>
    public class BaseTarget
    {
        public BaseTarget(Driver driver)
        {
            Driver = driver;
        }

        public Driver Driver { get; }
        public virtual object Config => null;
        public virtual string Description => "";
    }
}
