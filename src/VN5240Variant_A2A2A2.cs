namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5240 device which supports BR onlyon all slots
    /// </summary>
    internal class VN5240Variant_A2A2A2 : VN5240Variant
    {
        /// <summary>
        /// initializes a new instance of the 5240 variant A2A2A2
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5240Variant_A2A2A2(IHWType hwType)
            : base(hwType)
        {
            // All 12 BR ports get LegacyMode false, so this variant matches when none of positions
            // 1, 5 and 9 has type 1024.
            for (int iLoop = 0; iLoop < 12; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(false)));
            }

            // Called last so that the BR ports occupy list positions 0-11.
            AddIEEEChannels();
        }
    }
}
