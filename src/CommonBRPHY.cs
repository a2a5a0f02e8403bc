/*
 * Describes an automotive PHY limited to 100 full duplex, with the connector chosen by the caller
 * and Unknown by default. With no 1000 speed and LegacyMode fixed to false, it never meets the
 * high-speed checks in CommonHwType.GetHWVariantByTransceivers.
 */
namespace Vector.HardwareConfigurator.Plugins
{
    using System.Collections.Generic;
    using Vector.Networkinterfaces.ConfigData.Eth;
    internal class CommonBRPHY : IPHY
    {
        #region constructors

        internal CommonBRPHY(Connector connector = Connector.Unknown)
        {
            PhyType = PhyType.Automotive;
            ConnectorReal = connector;

            Speeds = new List<Speed>();
            Speeds.Add(Speed.HundredBaseT_FullDuplex);
        }

        #endregion

        #region IPHY Members

        public Connector ConnectorReal
        {
            get;
        }

        public PhyType PhyType { get; }

        public List<Speed> Speeds { get; }

        public bool LegacyMode => false;

        #endregion
    }
}
