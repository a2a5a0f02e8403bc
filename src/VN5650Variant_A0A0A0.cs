namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5650 device which supports BR 1G on all slots
    /// </summary>
    internal class VN5650Variant_A0A0A0 : VN5650Variant
    {
        /// <summary>
        /// initializes a new instance of the 5650 variant A0A0A0
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5650Variant_A0A0A0(IHWType hwType)
            : base(hwType)
        {
            // Every BR port is legacy, so this matches type 1024 at positions 1, 5 and 9.
            for (int iLoop = 0; iLoop < 12; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(true)));
            }

            // Must follow the BR loop so that list positions 0-11 equal the port ids.
            AddIEEEChannels();
        }
    }
}
