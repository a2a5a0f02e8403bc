/*
 * Defines the VN5610 type, code 65, whose single VN5610_Variant is also reused by VN5610A. The
 * variant builds two VN5610_Channel ports, each carrying a CommonBRPHY on Connector1 plus an IEEE
 * PHY. It adds a USB uplink and a device uplink on port 2. VLAN support is switched off, and
 * DefaultConfigJsonFileName is fixed to "VN5610".
 */
using System;
using System.Drawing;
using Vector.HardwareConfigurator.Plugins.CommonImplementations;
using Vector.Networkinterfaces.ConfigData.Eth;
using Vector.Networkinterfaces.ConfigData.Uplink;

namespace Vector.HardwareConfigurator.Plugins
{
    class VN5610 : CommonHwType
    {
        internal VN5610()
        {
            this.Variants.Add(new VN5610_Variant(this));
        }

        public override string HWName => "VN5610";
        public override uint HWType => 65;
        public override Bitmap HWBitMap => throw new NotImplementedException();
    }
    class VN5610_Variant : CommonHwVariant
    {
        internal VN5610_Variant(IHWType hwType) : base(hwType)
        {
            for (int i = 0; i < 2; i++)
                this.Channels.Add(new VN5610_Channel(i));

            this.Uplinks.Add(new CommonUSBUplink());
            // Port ID 2 lies one past the two channels 0 and 1 created above.
            this.Uplinks.Add(new CommonUplinks(2, UplinkType.Device, null));
        }

        public override int? NumberOfVirtualPortsPerSegment => 16;
        public override int? NumberOfVirtualPortsPerDevice => 16;
        /// <summary>
        /// Two physical ports per segment and device match the two channels built in the
        /// constructor.
        /// </summary>
        public override int? NumberOfPhysicalPortsPerSegment => 2;
        public override int? NumberOfPhysicalPortsPerDevice => 2;
        public override int? NumberOfSegmentsPerDevice => 2;
        public override int? NumberOfVLANsPerDevice => 32;
        public override bool SupportsVLAN => false;
        public string Firmware => throw new NotImplementedException();

        protected override string DefaultConfigJsonFileName => "VN5610";
    }

    class VN5610_Channel : CommonChannel
    {
        /// <summary>
        /// The port ID doubles as the connector ID.
        /// </summary>
        internal VN5610_Channel(int portId)
        {
            this.mPHYs.Add(new CommonBRPHY(Connector.Connector1));
            this.mPHYs.Add(new CommonIEEEPHY(0));
            this.mPortID = portId;
            this.mConnectorID = portId;
            // Only IDs below 2 are assignable; both channels built by the variant (0 and 1)
            // qualify.
            this.mAssignableToNetwork = portId < 2;
        }
    }
}
