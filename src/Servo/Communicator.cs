/*
 * Polls a drive through Driver.Poll on a thread-pool timer every 300 ms, and that poll updates the
 * shared Channel status; Start and Stop replace or drop the timer under one lock.
 */
using System.Threading;

namespace Bravevia.IMotion.Servo
{
    public enum ChannelStatus
    {
        Closed,
        Open,
        Error
    }

    /// <summary>The link to the drive.</summary>
    public class Channel
    {
        public ChannelStatus Status { get; internal set; }
    }

    /// <summary>Background polling of the drive's state (mode, link).</summary>
    public class Communicator
    {
        private const int Period = 300;
        private readonly Driver driver;
        private Timer timer;

        internal Communicator(Driver driver)
        {
            this.driver = driver;
        }

        public Channel Channel { get; } = new Channel();

        public void Start()
        {
            lock (this)
            {
                timer?.Dispose();
                // The first poll comes one period after Start; disposing the earlier timer above
                // keeps a repeated Start from leaving two pollers.
                timer = new Timer(_ => driver.Poll(), null, Period, Period);
            }
        }

        public void Stop()
        {
            lock (this)
            {
                timer?.Dispose();
                timer = null;
            }
        }
    }
}
