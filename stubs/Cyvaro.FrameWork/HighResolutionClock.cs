// Stand-in for the maker's framework (Cyvaro.FrameWork), which can't be had: a stopwatch that gives milliseconds.
using System.Diagnostics;

namespace Cyvaro.FrameWork.HighResolutionClock
{
    public class HighResolutionClock
    {
        private readonly Stopwatch _watch = new Stopwatch();

        public void Start()
        {
            _watch.Restart();
        }

        public void End()
        {
            _watch.Stop();
        }

        /// <summary>Milliseconds between Start and End.</summary>
        public double GetTimeDifference()
        {
            return _watch.Elapsed.TotalMilliseconds;
        }
    }
}
