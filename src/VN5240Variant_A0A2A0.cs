namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5240 device which supports 100/1000 on the second slot otherwise BR
    /// </summary>
    internal class VN5240Variant_A0A2A0 : VN5240Variant
    {
        /// <summary>
        /// initializes a new instance of the 5240 variant A0A2A0
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5240Variant_A0A2A0(IHWType hwType)
            : base(hwType)
        {
            // Legacy flags per group of four: true, false, true. This matches type 1024 at
            // positions 1 and 9 only.
            for (int iLoop = 0; iLoop < 4; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(true)));
            }
            // The middle group, which holds sampled position 5, is non-legacy.
            for (int iLoop = 4; iLoop < 8; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(false)));
            }
            // The third group is legacy again, so the ports stay contiguous by id.
            for (int iLoop = 8; iLoop < 12; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(true)));
            }
            // Added after all 12 BR ports so that list index equals port id for matching.
            AddIEEEChannels();
        }
    }
}
