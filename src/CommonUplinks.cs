namespace Vector.HardwareConfigurator.Plugins
{
    using System.Collections.Generic;

    using Vector.Networkinterfaces.ConfigData.Uplink;
    internal class CommonUplinks : IUplink
    {
        #region constructor

        /// <summary>
        /// a constructor which creates a new uplink type
        /// </summary>
        /// <param name="portId">the port id</param>
        /// <param name="upType1">the first uplink type</param>
        /// <param name="upType2">the second uplink type</param>
        /// <param name="portName">the port name</param>
        internal CommonUplinks(int portId, UplinkType upType1, UplinkType upType2, string portName = null)
        {
            this.AllowedUplinks = new List<UplinkType>();
            // Only ASL and ETH are kept. ASL is always added before ETH whatever the argument
            // order, and passing the same type twice yields one entry. Any other type leaves the
            // list empty.
            if (upType1 == UplinkType.ASL || upType2 == UplinkType.ASL)
            {
                this.AllowedUplinks.Add(UplinkType.ASL);
            }

            if (upType1 == UplinkType.ETH || upType2 == UplinkType.ETH)
            {
                this.AllowedUplinks.Add(UplinkType.ETH);
            }

            this.PortID = portId;
            this.PortName = portName;
        }

        /// <summary>
        /// a constructor which creates a new uplink type
        /// </summary>
        /// <param name="portId">the port id</param>
        /// <param name="upType1">the uplink type</param>
        /// <param name="portName">the port name</param>
        internal CommonUplinks(int portId, UplinkType upType1, string portName = null)
        {
            this.AllowedUplinks = new List<UplinkType>();
            // Same rule with one type: anything but ASL or ETH gives an empty allowed list.
            if (upType1 == UplinkType.ASL)
            {
                this.AllowedUplinks.Add(UplinkType.ASL);
            }

            if (upType1 == UplinkType.ETH)
            {
                this.AllowedUplinks.Add(UplinkType.ETH);
            }

            this.PortID = portId;
            this.PortName = portName;
        }
        #endregion


        #region IUplink Members

        public int? PortID { get; }

        public string PortName { get; }

        public List<UplinkType> AllowedUplinks { get; }
        #endregion
    }
}
