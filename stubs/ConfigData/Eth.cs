// Replacement for the host's device config data model (stubs/): the Ethernet PHY section.
using System.Collections.Generic;

namespace Vector.Networkinterfaces.ConfigData.Eth
{
    public class Config
    {
        public List<Phy> Phy { get; set; } = new List<Phy>();
    }

    public class Phy
    {
        public uint PortID { get; set; }
    }

    public enum Connector
    {
        Unknown,
        Connector0,
        Connector1,
        RJ45
    }
}
