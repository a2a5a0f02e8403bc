/*
 * Describes the VN5430 device type, code 109, with a single variant. Ports 0–5 use
 * CommonBR1GBitPHY, port 6 is an IEEE PHY labelled CASC, and port 7 is an IEEE PHY built with
 * false as its second argument. Port 6 is registered as a cascade uplink and port 7 as the device
 * uplink. The variant's capacity limits are constant overrides.
 */
using System;
using System.Drawing;
using Vector.Networkinterfaces.ConfigData.Eth;
using Vector.Networkinterfaces.ConfigData.Uplink;
using Vector.HardwareConfigurator.Plugins.CommonImplementations;

namespace Vector.HardwareConfigurator.Plugins
{
    internal class VN5430 : CommonHwType
    {
        #region Construction

        internal VN5430()
        {
            this.Variants.Add(new VN5430Variant(this));            
        }

        #endregion

        #region Overrides

        public override string HWName => "VN5430";        
        public override uint HWType => 109;
        public override Bitmap HWBitMap => throw new NotImplementedException();

        #endregion
    }

    class VN5430Variant : CommonHwVariant
    {
        #region Construction

        internal VN5430Variant(IHWType hwType) : base(hwType)
        {
            // Ports 0–5 are identical and each is given the true flag.
            for (int i = 0; i < 6; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonBR1GBitPHY(true), null));
            
            // This cascade channel is the same port that the CASC uplink below refers to.
            this.Channels.Add(new CommonChannelFilledByConstructor(6, true, new CommonIEEEPHY(0), "CASC"));
            this.Channels.Add(new CommonChannelFilledByConstructor(7, false, new CommonIEEEPHY(0), null));

            this.Uplinks.Add(new CommonUplinks(6, UplinkType.CASC, "CASC"));
            this.Uplinks.Add(new CommonUplinks(7, UplinkType.Device, null));
            // Port 6 is the only entry in PortWithoutTwinkle for this variant.
            this.PortWithoutTwinkle.Add(6);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Six physical ports per segment and per device match the six BR1GBit channels 0–5.
        /// </summary>
        public override int? NumberOfVirtualPortsPerSegment => 32;
        public override int? NumberOfVirtualPortsPerDevice => 32;
        public override int? NumberOfPhysicalPortsPerSegment => 6;
        public override int? NumberOfPhysicalPortsPerDevice => 6;
        public override int? NumberOfSegmentsPerDevice => 6;
        public override int? NumberOfVLANsPerDevice => 32;

        #endregion
    }
}
