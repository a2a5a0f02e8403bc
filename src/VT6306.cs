/*
 * Describes the VT6306 type, code 107, with three variants built in the order 100Mbit, 1Gbit_A0
 * and 1Gbit_A2. Variant choice goes through GetHWVariantByTransceivers with the constant 8067. The
 * VT6306Variant base constructor runs first and adds cascade uplinks on ports 6 and 7, plus a
 * VT6306_EthernetUplink on port 8 that allows only the Device uplink type. It also puts all eight
 * channel ports 0–7 into PortWithoutTwinkle. Each subclass then adds eight channels: six
 * automotive ports 0–5, whose PHY sets the variant apart, followed by IEEE ports 6 and 7.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Vector.HardwareConfigurator.Plugins.CommonImplementations;
using Vector.Networkinterfaces.ConfigData.Eth;
using Vector.Networkinterfaces.ConfigData.Uplink;

namespace Vector.HardwareConfigurator.Plugins
{
    internal class VT6306 : CommonHwType
    {
        internal VT6306()
        {
            this.Variants.Add(new VT6306Variant_100Mbit(this));
            this.Variants.Add(new VT6306Variant_1Gbit_A0(this));
            this.Variants.Add(new VT6306Variant_1Gbit_A2(this));
        }

        public override IHWVariant GetHWVariant(List<Tuple<uint, uint>> transceivers)
        {
            // The transceiver list and 8067 are passed to the shared CommonHwType selection, which
            // chooses among the three variants registered above.
            return this.GetHWVariantByTransceivers(transceivers, 8067);
        }

        public override string HWName => "VT6306";
        public override uint HWType => 107;
        public override Bitmap HWBitMap => throw new NotImplementedException();
    }
    class VT6306Variant_100Mbit : VT6306Variant
    {
        internal VT6306Variant_100Mbit(IHWType hwType) : base(hwType)
        {
            // Ports 0–5 use the BR PHY on Connector0, making this the 100 Mbit variant.
            for (int i = 0; i < 6; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonBRPHY(Connector.Connector0), null));

            for (int i = 6; i < 8; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonIEEEPHY(0), null));
        }
    }
    class VT6306Variant_1Gbit_A0 : VT6306Variant
    {
        internal VT6306Variant_1Gbit_A0(IHWType hwType) : base(hwType)
        {
            // Unlike VN5640, the 1Gbit variants use CommonBR1GBitOnlyPHY; A0 passes false here.
            for (int i = 0; i < 6; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonBR1GBitOnlyPHY(false), null));

            for (int i = 6; i < 8; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonIEEEPHY(0), null));
        }
    }
    class VT6306Variant_1Gbit_A2 : VT6306Variant
    {
        internal VT6306Variant_1Gbit_A2(IHWType hwType) : base(hwType)
        {
            // Identical to A0 except that CommonBR1GBitOnlyPHY receives true.
            for (int i = 0; i < 6; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonBR1GBitOnlyPHY(true), null));

            for (int i = 6; i < 8; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonIEEEPHY(0), null));
        }
    }
    class VT6306Variant : CommonHwVariant
    {
        internal VT6306Variant(IHWType hwType) : base(hwType)
        {
            this.Uplinks.Add(new CommonUplinks(6, UplinkType.CASC, null));
            this.Uplinks.Add(new CommonUplinks(7, UplinkType.CASC, null));
            this.Uplinks.Add(new VT6306_EthernetUplink());
            // Every channel port 0–7 is excluded from twinkling.
            for (int i = 0; i < 8; i++)
                this.PortWithoutTwinkle.Add(i);

        }

        #region Overrides

        public override int? NumberOfVirtualPortsPerSegment => 32;
        /// <summary>
        /// 64 virtual ports per device against 32 per segment means the device limit needs at least
        /// two segments.
        /// </summary>
        public override int? NumberOfVirtualPortsPerDevice => 64;
        /// <summary>
        /// Six physical ports match the automotive channels 0–5; IEEE ports 6 and 7 are not
        /// counted.
        /// </summary>
        public override int? NumberOfPhysicalPortsPerSegment => 6;
        public override int? NumberOfPhysicalPortsPerDevice => 6;
        public override int? NumberOfSegmentsPerDevice => 6;
        public override int? NumberOfVLANsPerDevice => 32;

        #endregion
    }

    /// <summary>
    /// A fixed uplink on port 8, one past the eight channels 0–7. Its AllowedUplinks list holds
    /// only UplinkType.Device.
    /// </summary>
    class VT6306_EthernetUplink : IUplink
    {
        internal VT6306_EthernetUplink()
        {
            this.AllowedUplinks = new List<UplinkType>();
            this.AllowedUplinks.Add(UplinkType.Device);
        }
        public int? PortID => 8;
        /// <summary>
        /// PortName has no setter and the constructor never assigns it, so it is always null.
        /// </summary>
        public string PortName { get; }
        public List<UplinkType> AllowedUplinks { get; }
    }
}
