namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5240 device which supports BR on the first two slots otherwise 100/1000 
    /// </summary>
    internal class VN5240Variant_A2A2A0 : VN5240Variant
    {
        /// <summary>
        /// initializes a new instance of the 5240 variant A2A2A0
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5240Variant_A2A2A0(IHWType hwType)
            : base(hwType)
        {
            // Ports 0-7 are non-legacy. This matches type 1024 only at position 9.
            for (int iLoop = 0; iLoop < 8; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(false)));
            }
            // Ports 8-11 are legacy, which covers sampled position 9.
            for (int iLoop = 8; iLoop < 12; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(true)));
            }
            // Added after the BR ports so that indices 0-11 map to ports 0-11.
            AddIEEEChannels();
        }
    }
}
