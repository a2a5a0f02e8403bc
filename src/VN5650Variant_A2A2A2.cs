namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5650 device which supports BR onlyon all slots
    /// </summary>
    internal class VN5650Variant_A2A2A2 : VN5650Variant
    {
        /// <summary>
        /// initializes a new instance of the 5650 variant A2A2A2
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5650Variant_A2A2A2(IHWType hwType)
            : base(hwType)
        {
            // No BR port is legacy, so this matches when none of positions 1, 5 and 9 has type
            // 1024.
            for (int iLoop = 0; iLoop < 12; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(false)));
            }

            // Added last so that the BR ports keep positions 0-11.
            AddIEEEChannels();
        }
    }
}
