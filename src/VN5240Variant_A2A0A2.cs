/*
 * Builds the VN5240 layout whose middle block of four automotive channels has LegacyMode true
 * while the outer blocks have it false, then appends the IEEE channels.
 */
namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5240 device with the slot configuration A2A0A2
    /// </summary>
    internal class VN5240Variant_A2A0A2 : VN5240Variant
    {
        /// <summary>
        /// initializes a new instance of the 5240 variant A2A0A2
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5240Variant_A2A0A2(IHWType hwType)
            : base(hwType)
        {
            // Port IDs equal the loop index, and CommonChannelFilledByConstructor reuses that
            // value as the connector ID.
            for (int iLoop = 0; iLoop < 4; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(false)));
            }
            // GetHWVariant picks this layout when only the transceiver at index 5 has type
            // GigaBitTransceiverType, since channel 5 lies in this block and channels 1 and 9 do
            // not.
            for (int iLoop = 4; iLoop < 8; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(true)));
            }
            for (int iLoop = 8; iLoop < 12; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(false)));
            }
            AddIEEEChannels();
        }
    }
}
