// Replacement for the host's device config data model (stubs/): the host uplinks.
using System.Collections.Generic;

namespace Vector.Networkinterfaces.ConfigData.Uplink
{
    public class Config
    {
        public List<Uplink> Uplink { get; set; } = new List<Uplink>();
    }

    public class Uplink
    {
        public uint UplinkID { get; set; }
        public UplinkType Type { get; set; }
        public bool AdminMode { get; set; }
        public Ethernet Ethernet { get; set; } = new Ethernet();
        public Mirror Mirror { get; set; } = new Mirror();
    }

    public class Ethernet
    {
        public List<uint> PortID { get; set; } = new List<uint>();
    }

    public class Mirror
    {
        public uint PortID { get; set; }
    }

    /// <summary>
    /// HW names the USB uplink, ETH and Device name the Ethernet uplink, and CASC names the
    /// ASL (cascade) uplink.
    /// </summary>
    public enum UplinkType
    {
        Ethernet,
        Mirror,
        USB,
        ASL,
        CASC = ASL,
        HW = USB,
        ETH = Ethernet,
        Device = Ethernet
    }
}
