namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5650 device with the slot configuration A0A2A2
    /// </summary>
    internal class VN5650Variant_A0A2A2 : VN5650Variant
    {
        /// <summary>
        /// initializes a new instance of the 5650 variant A0A2A2
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5650Variant_A0A2A2(IHWType hwType)
            : base(hwType)
        {
            // Only ports 0-3 are legacy. This matches type 1024 only at position 1.
            for (int iLoop = 0; iLoop < 4; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(true)));
            }
            // Ports 4-11 are non-legacy, which covers sampled positions 5 and 9.
            for (int iLoop = 4; iLoop < 12; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(false)));
            }

            // Added after the BR ports so that list index equals port id.
            AddIEEEChannels();
        }
    }
}
