namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5240 device with the slot configuration A0A2A2
    /// </summary>
    internal class VN5240Variant_A0A2A2 : VN5240Variant
    {
        /// <summary>
        /// initializes a new instance of the 5240 variant A0A2A2
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5240Variant_A0A2A2(IHWType hwType)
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
            // Added last so that list index equals port id for the BR ports.
            AddIEEEChannels();
        }
    }
}
