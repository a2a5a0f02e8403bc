namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5650 device which supports BR on the first slot otherwise 100/1000 
    /// </summary>
    internal class VN5650Variant_A2A0A0 : VN5650Variant
    {
        /// <summary>
        /// initializes a new instance of the 5650 variant A2A0A0
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5650Variant_A2A0A0(IHWType hwType)
            : base(hwType)
        {
            // Ports 0-3 are non-legacy. This matches type 1024 at positions 5 and 9 but not at 1.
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

            // Added after the BR ports so that matching positions stay aligned.
            AddIEEEChannels();
        }
    }
}
