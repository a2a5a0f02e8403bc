namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5650 device which supports BR on the first two slots otherwise 100/1000 
    /// </summary>
    internal class VN5650Variant_A2A2A0 : VN5650Variant
    {
        /// <summary>
        /// initializes a new instance of the 5650 variant A2A2A0
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5650Variant_A2A2A0(IHWType hwType)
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

            // Must follow the BR loops so that ports 0-11 sit at positions 0-11.
            AddIEEEChannels();
        }
    }
}
