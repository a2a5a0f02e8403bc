namespace Vector.HardwareConfigurator.Plugins
{
    using System.Collections.Generic;

    /// <summary>
    /// a common implementation of the IChannel interface that models some generic functionallity
    /// which is useful for most subclasses
    /// </summary>
    internal class CommonChannel : IChannel
    {
        #region variables

        /// <summary>
        /// holds the available PHY types
        /// </summary>
        protected List<IPHY> mPHYs;

        /// <summary>
        /// holds true if the port could be assigned to any network
        /// </summary>
        protected bool mAssignableToNetwork;

        /// <summary>
        /// holds the ID of the port
        /// </summary>
        protected int mConnectorID;

        /// <summary>
        /// holds the ID of the port
        /// </summary>
        protected int mPortID;

        /// <summary>
        /// holds the name of the port
        /// </summary>
        protected string mName;
        #endregion

        #region constructor

        /// <summary>
        /// Subclasses fill the fields. The PHY list starts empty, never null, so PHYs is safe to
        /// enumerate before any PHY is added.
        /// </summary>
        protected CommonChannel()
        {
            mPHYs = new List<IPHY>();
        }
        #endregion

        #region IChannel Members

        /// <summary>
        /// Returns the live list, not a copy. Callers that add or remove entries change the channel
        /// itself.
        /// </summary>
        public List<IPHY> PHYs
        {
            get
            {
                return mPHYs;
            }
        }

        public bool AssignableToNetwork
        {
            get
            {
                return mAssignableToNetwork;
            }
        }

        public int ConnectorID
        {
            get
            {
                return mConnectorID;
            }
        }

        /// <summary>
        /// Variant matching reads channels by list position. The port id is a separate value and is
        /// not used for that lookup.
        /// </summary>
        public int PortID
        {
            get
            {
                return mPortID;
            }
        }

        public string Name
        {
            get { return mName; }
        }
        #endregion
    }
}
