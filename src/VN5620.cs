/*
 * Describes the VN5620 type, code 66, with a single variant of six channels. Ports 0–3 use
 * CommonBR1GBitPHY, port 4 is an IEEE PHY labelled CASC, and port 5 is an IEEE PHY labelled HOST.
 * Uplinks are a USB uplink and a device uplink on port 5, and ports 4 and 5 are both placed in
 * PortWithoutTwinkle. The capacity limits count only the four BR1GBit ports as physical ports and
 * segments.
 */
using System;
using System.Drawing;
using Vector.Networkinterfaces.ConfigData.Eth;
using Vector.Networkinterfaces.ConfigData.Uplink;
using Vector.HardwareConfigurator.Plugins.CommonImplementations;

namespace Vector.HardwareConfigurator.Plugins
{
    internal class VN5620 : CommonHwType
    {
        #region Construction

        internal VN5620()
        {
            this.Variants.Add(new VN5620Variant(this));            
        }

        #endregion

        #region Overrides

        public override string HWName => "VN5620";        
        public override uint HWType => 66;
        public override Bitmap HWBitMap => throw new NotImplementedException();

        #endregion
    }

    class VN5620Variant : CommonHwVariant
    {
        #region Construction

        internal VN5620Variant(IHWType hwType) : base(hwType)
        {
            for (int i = 0; i < 4; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonBR1GBitPHY(true), null));
            
            // Port 4 carries the CASC label, but no cascade uplink entry is added for it below.
            this.Channels.Add(new CommonChannelFilledByConstructor(4, true, new CommonIEEEPHY(0), "CASC"));
            this.Channels.Add(new CommonChannelFilledByConstructor(5, true, new CommonIEEEPHY(0), "HOST"));
            
            this.Uplinks.Add(new CommonUSBUplink());
            // The device uplink points at port 5, the channel labelled HOST.
            this.Uplinks.Add(new CommonUplinks(5, UplinkType.Device, null));
            this.PortWithoutTwinkle.Add(4);
            this.PortWithoutTwinkle.Add(5);
        }

        #endregion

        #region Overrides

        public override int? NumberOfVirtualPortsPerSegment => 32;
        public override int? NumberOfVirtualPortsPerDevice => 32;
        /// <summary>
        /// Four physical ports per segment and device correspond to channels 0–3; the two IEEE
        /// ports are not counted.
        /// </summary>
        public override int? NumberOfPhysicalPortsPerSegment => 4;
        public override int? NumberOfPhysicalPortsPerDevice => 4;
        public override int? NumberOfSegmentsPerDevice => 4;        
        public override int? NumberOfVLANsPerDevice => 32;
            
        #endregion
    }
}
