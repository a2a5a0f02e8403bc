namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5240 device which supports BR 1G on all slots
    /// </summary>
    internal class VN5240Variant_A0A0A0 : VN5240Variant
    {
        /// <summary>
        /// initializes a new instance of the 5240 variant A0A0A0
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5240Variant_A0A0A0(IHWType hwType)
            : base(hwType)
        {
            // All 12 BR ports get LegacyMode true, so this variant matches transceiver type 1024
            // at positions 1, 5 and 9.
            for (int iLoop = 0; iLoop < 12; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(true)));
            }

            // Must run after the BR loop so that ports 0-11 keep list positions 0-11, which
            // variant matching reads.
            AddIEEEChannels();
        }
    }
}
