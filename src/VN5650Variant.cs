/*
 * Supplies what all VN5650 layouts share: a USB uplink plus uplinks for ports 12 to 15, four IEEE
 * channels on those ports, and fixed capacity figures. Subclasses add the twelve automotive
 * channels and then call AddIEEEChannels, so channels 0 to 11 stay at the indices
 * VN5650.GetHWVariant reads.
 */
namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// A common VN5650 variant implementation
    /// </summary>
    internal class VN5650Variant : Vector.HardwareConfigurator.Plugins.CommonImplementations.CommonHwVariant
    {
        #region constructors

        /// <summary>
        /// initializes a new instance of the VN5650 variant
        /// </summary>
        /// <param name="hwType">the hardware type this variant belongs to</param>
        internal VN5650Variant(IHWType hwType) : base(hwType)

        {
            //initilize uplink
            this.Uplinks.Add(new CommonUSBUplink());
            // The USB uplink added just before has no port ID and allows only the HW uplink type,
            // while these four carry port IDs that match the IEEE channels.
            this.Uplinks.Add(new CommonUplinks(12, Vector.Networkinterfaces.ConfigData.Uplink.UplinkType.ETH, "1G front"));
            this.Uplinks.Add(new CommonUplinks(13, Vector.Networkinterfaces.ConfigData.Uplink.UplinkType.ETH, "1G back"));
            this.Uplinks.Add(new CommonUplinks(14, Vector.Networkinterfaces.ConfigData.Uplink.UplinkType.ETH, "10G back"));
            // Port 15 allows ASL only but, unlike the VN5240 one, carries a name.
            this.Uplinks.Add(new CommonUplinks(15, Vector.Networkinterfaces.ConfigData.Uplink.UplinkType.ASL, "10G front"));
        }

        /// <summary>
        /// Appends four channels per call, so a second call would add ports 12 to 15 twice.
        /// </summary>
        internal void AddIEEEChannels()
        {
            this.Channels.Add(new CommonChannelFilledByConstructor(12,
                                                              true,
                                                              new CommonIEEEPHY(), "1G front"));
            this.Channels.Add(new CommonChannelFilledByConstructor(13,
                                                              true,
                                                              new CommonIEEEPHY(), "1G back"));
            // Ports 14 and 15 get the PHY built with 1, whose list drops 10BASE-T and adds
            // Auto100G.
            this.Channels.Add(new CommonChannelFilledByConstructor(14,
                                                              true,
                                                              new CommonIEEEPHY(1), "10G back"));
            // All four IEEE channels here can be assigned to a network.
            this.Channels.Add(new CommonChannelFilledByConstructor(15,
                                                              true,
                                                              new CommonIEEEPHY(1), "10G front"));
        }
        #endregion

        #region IHWVariant Members

        /// <summary>
        /// The figures below are constants shared by every VN5650 layout.
        /// </summary>
        public override int? NumberOfVirtualPortsPerSegment
        {
            get
            {
                return 32;
            }
        }

        public override int? NumberOfVirtualPortsPerDevice
        {
            get
            {
                return 64;
            }
        }

        public override int? NumberOfPhysicalPortsPerSegment
        {
            get
            {
                return 16;
            }
        }

        public override int? NumberOfPhysicalPortsPerDevice
        {
            get
            {
                return 16;
            }
        }

        public override int? NumberOfSegmentsPerDevice
        {
            get
            {
                return 16;
            }
        }

        public override int? NumberOfVLANsPerDevice
        {
            get
            {
                return 32;
            }
        }

        public override bool CanUseRelays
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
}
