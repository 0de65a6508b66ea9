using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    /// <summary>
    /// Command to start demo.
    /// </summary>
    public class StartDemoCommand : IPlatformCommand
    {
        /// <summary>
        /// Gets motor sampling.
        /// </summary>
        public int Sampling { get; private set; }

        /// <summary>
        /// Gets step of duty cycle changings.
        /// </summary>
        public int DutyStep { get; private set; }

        /// <summary>
        /// Gets start delay.
        /// </summary>
        public int StartDelay { get; private set; }

        /// <summary>
        /// Constructor of StartDemoCommand class.
        /// </summary>
        public StartDemoCommand(int sampling, int dutyStep, int startDelay)
        {
            // All three are signed ints stored without checks, so zero or negative sampling, step
            // or delay values pass through unchanged.
            this.Sampling = sampling;
            this.DutyStep = dutyStep;
            this.StartDelay = startDelay;
        }
    }
}
