namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5240 device which supports 100/1000 on the first slot otherwise BR
    /// </summary>
    internal class VN5240Variant_A0A0A2 : VN5240Variant
    {
        /// <summary>
        /// initializes a new instance of the 5240 variant A0A0A2
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5240Variant_A0A0A2(IHWType hwType)
            : base(hwType)
        {
            // Ports 0-7 are legacy and ports 8-11 are not. This matches type 1024 at positions 1
            // and 5 but not at 9.
            for (int iLoop = 0; iLoop < 8; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(true)));
            }
            // The third group of four, which holds position 9, is the non-legacy one.
            for (int iLoop = 8; iLoop < 12; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(false)));
            }

            // Must follow the BR loops so that positions 0-11 stay port-aligned.
            AddIEEEChannels();
        }
    }
}
