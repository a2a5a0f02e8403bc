namespace Vector.HardwareConfigurator.Plugins
{
    using System.Collections.Generic;
    using Vector.Networkinterfaces.ConfigData.Uplink;
    /// <summary>
    /// Represents the USB uplink which isn't assignable to any specific virtual port but to the PTP HwDeviceClock of the HwDevice
    /// </summary>
    internal class CommonUSBUplink : IUplink
    {
        #region constructor

        /// <summary>
        /// initializes a new instance of the USB uplink
        /// </summary>
        internal CommonUSBUplink()
        {
            // HW is the only allowed uplink type here.
            this.AllowedUplinks = new List<UplinkType>();
            this.AllowedUplinks.Add(UplinkType.HW);
        }

        #endregion

        #region IUplink Members

        /// <summary>
        /// Always null, because this uplink is bound to no virtual port.
        /// </summary>
        public int? PortID
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Never assigned, so it is always null.
        /// </summary>
        public string PortName { get; }

        public List<UplinkType> AllowedUplinks { get; }
        #endregion
    }
}
