namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5650 device which supports 100/1000 on the first slot otherwise BR
    /// </summary>
    internal class VN5650Variant_A0A0A2 : VN5650Variant
    {
        /// <summary>
        /// initializes a new instance of the 5650 variant A0A0A2
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5650Variant_A0A0A2(IHWType hwType)
            : base(hwType)
        {
            // Ports 0-7 are legacy and ports 8-11 are not. This matches type 1024 at positions 1
            // and 5 only.
            for (int iLoop = 0; iLoop < 8; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(true)));
            }
            // The third group, which holds sampled position 9, is non-legacy.
            for (int iLoop = 8; iLoop < 12; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(false)));
            }

            // Must run after the BR loops so that matching reads BR channels at positions 1, 5 and
            // 9.
            AddIEEEChannels();
        }
    }
}
