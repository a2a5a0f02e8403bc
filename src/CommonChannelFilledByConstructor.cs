namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// represents a class which can be used if new instances of channels has to be created at the constructor time
    /// </summary>
    internal class CommonChannelFilledByConstructor : CommonChannel
    {

        #region constructor
        /// <summary>
        /// Called to create a new CommonChannelFilledByConstructor.
        /// </summary>
        /// <param name="portId">holds the ID of the port</param>
        /// <param name="assignableByNetwork">indicates whether the port can be assigned to a network or not</param>
        /// <param name="phy">holds the supported phy objects</param>
        /// <param name="name">the name of the channel.</param>
        internal CommonChannelFilledByConstructor(int portId, bool assignableByNetwork, IPHY phy, string name = null)
        {
            // Replaces the list created by the base constructor, so the channel always holds
            // exactly the one PHY passed in.
            mPHYs = new System.Collections.Generic.List<IPHY>();
            mPHYs.Add(phy);
            mPortID = portId;
            // Connector id is always the same as the port id for channels built here.
            mConnectorID = portId;
            mAssignableToNetwork = assignableByNetwork;
            // Name may stay null. Only the IEEE channels pass a name.
            mName = name;
        }
        #endregion
    }
}
