/*
 * Describes a non-automotive PHY on an RJ45 connector whose speed list depends on the argument:
 * zero or a negative value keeps all seven entries, and any positive value swaps the two 10BASE-T
 * entries for Auto100G.
 */
namespace Vector.HardwareConfigurator.Plugins
{
    using System.Collections.Generic;
    using Vector.Networkinterfaces.ConfigData.Eth;
    internal class CommonIEEEPHY : IPHY
    {
        #region constructors

        internal CommonIEEEPHY(int highSpeed = 0)
        {
            PhyType = PhyType.Other;
            ConnectorReal = Connector.RJ45;
            Speeds = new List<Speed>()
                {
                    Speed.Auto,
                    Speed.TenBaseT_FullDuplex,                    
                    Speed.TenBaseT_HalfDuplex,                    
                    Speed.HundredBaseT_FullDuplex,
                    Speed.HundredBaseT_HalfDuplex,
                    Speed.ThousandBaseT_FullDuplex,
                    Speed.ThousandBaseT_HalfDuplex
                };
            // Example: CommonIEEEPHY(1) leaves Auto, 100 full, 100 half, 1000 full, 1000 half and
            // then Auto100G, six entries, because Auto100G is appended after the removals.
            if (highSpeed > 0)
            {
                Speeds.Remove(Speed.TenBaseT_FullDuplex);
                Speeds.Remove(Speed.TenBaseT_HalfDuplex);                
                Speeds.Add(Speed.Auto100G);
            }
        }

        #endregion


        #region IPHY Members

        public PhyType PhyType { get; }

        public Connector ConnectorReal { get; }

        public List<Speed> Speeds { get; }
        public bool LegacyMode => false;

        #endregion
    }
}
