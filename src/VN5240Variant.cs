/*
 * Gives every VN5240 layout the same uplinks, the same four IEEE channels and the same fixed
 * capacity figures, leaving only the twelve automotive channels to the subclasses. The constructor
 * adds uplinks for ports 12 to 15, matching the port IDs of the channels that AddIEEEChannels
 * creates. Subclasses call AddIEEEChannels after adding channels 0 to 11, which keeps the
 * automotive channels at the indices VN5240.GetHWVariant reads.
 */
namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// A common VN52xx variant implementation
    /// </summary>
    internal class VN5240Variant : Vector.HardwareConfigurator.Plugins.CommonImplementations.CommonHwVariant
    {
        #region constructors

        /// <summary>
        /// initializes a new instance of the VN52xx variant
        /// </summary>
        /// <param name="hwType">the hardware type this variant belongs to</param>
        internal VN5240Variant(IHWType hwType) : base(hwType)

        {
            //initilize uplink
            this.Uplinks.Add(new CommonUplinks(12, Vector.Networkinterfaces.ConfigData.Uplink.UplinkType.ETH, "1G front"));
            this.Uplinks.Add(new CommonUplinks(13, Vector.Networkinterfaces.ConfigData.Uplink.UplinkType.ETH, "1G back"));
            this.Uplinks.Add(new CommonUplinks(14, Vector.Networkinterfaces.ConfigData.Uplink.UplinkType.ETH, "10G back"));
            // Port 15 allows only ASL and gets no port name, so its PortName is null.
            this.Uplinks.Add(new CommonUplinks(15, Vector.Networkinterfaces.ConfigData.Uplink.UplinkType.ASL));
        }

        /// <summary>
        /// Each call appends four more channels, so it belongs once, at the end of a subclass
        /// constructor.
        /// </summary>
        internal void AddIEEEChannels()
        {
            // Ports 12 and 13 use the full IEEE speed list from the default argument 0.
            this.Channels.Add(new CommonChannelFilledByConstructor(12,
                                                              true,
                                                              new CommonIEEEPHY(), "1G front"));
            this.Channels.Add(new CommonChannelFilledByConstructor(13,
                                                              true,
                                                              new CommonIEEEPHY(), "1G back"));
            // The argument 1 switches the PHY to the list without 10BASE-T and with Auto100G.
            this.Channels.Add(new CommonChannelFilledByConstructor(14,
                                                              true,
                                                              new CommonIEEEPHY(1), "10G back"));
            // Unlike ports 12 to 14, this channel cannot be assigned to a network and has no name.
            this.Channels.Add(new CommonChannelFilledByConstructor(15,
                                                              false,
                                                              new CommonIEEEPHY(1)));            
        }
        #endregion

        #region IHWVariant Members

        /// <summary>
        /// The capacity figures below are constants, identical for all eight layouts.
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
                return 0;
            }
        }

        public override int? NumberOfPhysicalPortsPerSegment
        {
            get
            {
                return 12;
            }
        }

        public override int? NumberOfPhysicalPortsPerDevice
        {
            get
            {
                return 12;
            }
        }

        public override int? NumberOfSegmentsPerDevice
        {
            get
            {
                return 12;
            }
        }

        public override int? NumberOfVLANsPerDevice
        {
            get
            {
                return 0;
            }
        }

        public override bool SupportsSwitch
        {
            get
            {
                return false;
            }
        }

        public override bool CanUseRelays
        {
            get
            {
                return true;
            }
        }

        public override bool SupportsVLAN
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
