/*
 * Builds the VN5650 layout with LegacyMode false on channels 0–3 and 8–11 and true on 4–7,
 * followed by the four IEEE channels from the base class.
 */
namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represent the VN5650 device with the slot configuration A2A0A2
    /// </summary>
    internal class VN5650Variant_A2A0A2 : VN5650Variant
    {
        /// <summary>
        /// initializes a new instance of the 5650 variant A2A0A2
        /// </summary>
        /// <param name="hwType">the hardware type object</param>
        internal VN5650Variant_A2A0A2(IHWType hwType)
            : base(hwType)
        {
            for (int iLoop = 0; iLoop < 4; iLoop++)
            {
                Channels.Add(new CommonChannelFilledByConstructor(iLoop,
                                                                  true,
                                                                  new CommonBR1GBitPHY(false)));
            }
            // Only this block has LegacyMode true, so GetHWVariant returns this layout when the
            // transceiver at index 5 alone has type GigaBitTransceiverType.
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

            // Called last so that the IEEE channels follow the twelve automotive ones.
            AddIEEEChannels();
        }
    }
}
