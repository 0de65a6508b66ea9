/*
 * Bundles six byte values, each 0 to 255 and stored unchecked, for a platform command.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class SetLoopGainCommand : IPlatformCommand
    {
        public byte pxgain { get; set; }
        public byte pggain { get; set; }
        public byte ixgain { get; set; }
        public byte iggain { get; set; }
        public byte txgain { get; set; }
        public byte tggain { get; set; }

        /// <summary>
        /// Parameters match properties by position; all are bytes, so swapped arguments compile yet
        /// set the wrong property.
        /// </summary>
        public SetLoopGainCommand(byte pxg, byte pgg, byte ixg, byte igg, byte txg, byte tgg)
        {
            this.pxgain = pxg;
            this.pggain = pgg;
            this.ixgain = ixg;
            this.iggain = igg;
            this.txgain = txg;
            this.tggain = tgg;

        }
    }
}
