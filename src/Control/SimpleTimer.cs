/*
 * A System.Timers.Timer whose constructor attaches one Elapsed handler; interval and starting stay
 * with callers.
 */
using System.Timers;

namespace SvLib.Control
{
    public class SimpleTimer : Timer
    {
        public SimpleTimer(ElapsedEventHandler handler)
        {
            Elapsed += handler;
        }
    }
}
