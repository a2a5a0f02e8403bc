/*
 * Describes the VN5640 type, code 89, with three variants built in the order 100Mbit, 1Gbit_A0 and
 * 1Gbit_A2. Instead of the default, variant choice is delegated to GetHWVariantByTransceivers with
 * the constant 774. Every variant derives from VN5640Variant, whose constructor runs before the
 * subclass body. It therefore fills the shared uplinks first: USB, cascade uplinks on ports 12–14,
 * and a device uplink on port 15, which is kept out of twinkling. Each subclass then adds sixteen
 * channels in port order. The 1Gbit variants put BR1GBit PHYs on ports 0–5 and BR PHYs on 6–11,
 * while the 100Mbit variant uses BR PHYs on all of 0–11. Ports 12–15 are IEEE in all three.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Vector.Networkinterfaces.ConfigData.Eth;
using Vector.Networkinterfaces.ConfigData.Uplink;
using Vector.HardwareConfigurator.Plugins.CommonImplementations;

namespace Vector.HardwareConfigurator.Plugins
{
    internal class VN5640 : CommonHwType
    {
        #region Construction

        internal VN5640()
        {
            this.Variants.Add(new VN5640Variant_100Mbit(this));
            this.Variants.Add(new VN5640Variant_1Gbit_A0(this));
            this.Variants.Add(new VN5640Variant_1Gbit_A2(this));
        }

        #endregion

        #region Overrides

        public override IHWVariant GetHWVariant(List<Tuple<uint, uint>> transceivers)
        {
            // The transceiver list and 774 are handed to the shared selection logic in
            // CommonHwType, which picks among the three registered variants.
            return this.GetHWVariantByTransceivers(transceivers, 774);
        }

        public override string HWName => "VN5640";        
        public override uint HWType => 89;
        public override Bitmap HWBitMap => throw new NotImplementedException();

        #endregion
    }

    class VN5640Variant_1Gbit_A0 : VN5640Variant
    {
        #region Construction

        /// <summary>
        /// Differs from the A2 variant only in passing false to CommonBR1GBitPHY on ports 0–5.
        /// </summary>
        internal VN5640Variant_1Gbit_A0(IHWType hwType) : base(hwType)
        {
            for (int i = 0; i < 6; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonBR1GBitPHY(false), null));
         
            // Ports 6–11 use the 100 Mbit BR PHY on Connector0, the same as in the 100Mbit
            // variant.
            for (int i = 6; i < 12; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonBRPHY(Connector.Connector0), null));
        
            // Ports 12–15 are the IEEE ports that the base class wires up as cascade and device
            // uplinks.
            for (int i = 12; i < 16; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonIEEEPHY(0), null));
        }
        #endregion
    }

    class VN5640Variant_1Gbit_A2 : VN5640Variant
    {
        #region Construction

        /// <summary>
        /// Same layout as A0, but ports 0–5 pass true to CommonBR1GBitPHY.
        /// </summary>
        internal VN5640Variant_1Gbit_A2(IHWType hwType) : base(hwType)
        {
            for (int i = 0; i < 6; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonBR1GBitPHY(true), null));

            for (int i = 6; i < 12; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonBRPHY(Connector.Connector0), null));

            for (int i = 12; i < 16; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonIEEEPHY(0), null));
        }
        #endregion
    }

    class VN5640Variant_100Mbit : VN5640Variant
    {
        #region Construction

        internal VN5640Variant_100Mbit(IHWType hwType) : base(hwType)
        {
            // All twelve automotive ports use the same BR PHY; there is no 1 Gbit port in this
            // variant.
            for (int i = 0; i < 12; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonBRPHY(Connector.Connector0), null));
         
            for (int i = 12; i < 16; i++)
                this.Channels.Add(new CommonChannelFilledByConstructor(i, true, new CommonIEEEPHY(0), null));
        }
        #endregion
    }

    class VN5640Variant : CommonHwVariant
    {
        #region Construction

        internal VN5640Variant(IHWType hwType) : base(hwType)
        {
            this.Uplinks.Add(new CommonUSBUplink());
            // Creates three cascade uplinks for ports 12, 13 and 14.
            for (int i = 12; i < 15; i++)
                this.Uplinks.Add(new CommonUplinks(i, UplinkType.CASC, null));
           
            // Port 15 is the device uplink and the only port excluded from twinkling.
            this.Uplinks.Add(new CommonUplinks(15, UplinkType.Device, null));
            this.PortWithoutTwinkle.Add(15);
        }

        #endregion

        #region Overrides
        
        public override int? NumberOfVirtualPortsPerSegment => 32;
        /// <summary>
        /// The device allows 64 virtual ports while each segment is capped at 32, so at least two
        /// segments are needed to reach the device limit.
        /// </summary>
        public override int? NumberOfVirtualPortsPerDevice => 64;
        /// <summary>
        /// Twelve physical ports match the automotive ports 0–11 of every variant; ports 12–15 are
        /// not counted.
        /// </summary>
        public override int? NumberOfPhysicalPortsPerSegment => 12;
        public override int? NumberOfPhysicalPortsPerDevice => 12;
        public override int? NumberOfSegmentsPerDevice => 12;
        public override int? NumberOfVLANsPerDevice => 32;

        #endregion
    }
}
