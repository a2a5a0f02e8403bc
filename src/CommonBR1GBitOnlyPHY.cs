/*
 * Describes an automotive PHY with an unknown connector whose only speed is 1000 full duplex; the
 * constructor flag becomes LegacyMode, which CommonHwType.GetHWVariantByTransceivers checks
 * together with that speed.
 */
namespace Vector.HardwareConfigurator.Plugins
{
    using System.Collections.Generic;
    using Vector.Networkinterfaces.ConfigData.Eth;
    internal class CommonBR1GBitOnlyPHY : IPHY
    {
        #region constructors

        internal CommonBR1GBitOnlyPHY(bool newGigaBit)
        {
            PhyType = PhyType.Automotive;
            ConnectorReal = Connector.Unknown;
            LegacyMode = newGigaBit;

            Speeds = new List<Speed>();
            // The list holds a single entry, so 100 full duplex is not offered here.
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
