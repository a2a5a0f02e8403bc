namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5240 device which supports BR on the first slot otherwise 100/1000 
    /// </summary>
    internal class VN5240Variant_A2A0A0 : VN5240Variant
    {
        /// <summary>
        /// initializes a new instance of the 5240 variant A2A0A0
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5240Variant_A2A0A0(IHWType hwType)
            : base(hwType)
        {
            // Only ports 0-3 are non-legacy. This matches type 1024 at positions 5 and 9 but not
            // at 1.
            for (int iLoop = 0; iLoop < 4; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(false)));
            }
            // Ports 4-11 are legacy, which covers sampled positions 5 and 9.
            for (int iLoop = 4; iLoop < 12; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(true)));
            }
            // Must come after the BR ports so that list positions stay aligned.
            AddIEEEChannels();
        }
    }
}
