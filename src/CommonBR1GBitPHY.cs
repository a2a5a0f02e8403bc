/*
 * Describes an automotive PHY with an unknown connector offering 100 and then 1000 full duplex.
 * The VN5240 and VN5650 layouts build twelve of these each, passing true for blocks named A0 and
 * false for A2, and their GetHWVariant compares the resulting LegacyMode against transceiver
 * types.
 */
namespace Vector.HardwareConfigurator.Plugins
{
    using System.Collections.Generic;
    using Vector.Networkinterfaces.ConfigData.Eth;
    internal class CommonBR1GBitPHY : IPHY
    {
        #region constructors

        internal CommonBR1GBitPHY(bool newGigaBit)
        {
            PhyType = PhyType.Automotive;
            ConnectorReal = Connector.Unknown;
            LegacyMode = newGigaBit;

            Speeds = new List<Speed>();
            Speeds.Add(Speed.HundredBaseT_FullDuplex);
            Speeds.Add(Speed.ThousandBaseT_FullDuplex);
        }

        #endregion

        #region IPHY Members

        public Connector ConnectorReal
        {
            get;
        }

        public PhyType PhyType { get; }

        public List<Speed> Speeds { get; }
        public bool LegacyMode { get; }

        #endregion
    }
}
