// Replacement for the host's device config data model (stubs/): networks, segments and ports.
using System.Collections.Generic;

namespace Vector.Networkinterfaces.ConfigData.Net
{
    public class Config
    {
        public List<Network> Network { get; set; } = new List<Network>();
    }

    public class Network
    {
        public string Name { get; set; }
        public List<Segment> Segment { get; set; } = new List<Segment>();
    }

    public class Segment
    {
        public string Name { get; set; }
        public uint SegmentID { get; set; }
        public List<Port> Port { get; set; } = new List<Port>();
    }

    public class Port
    {
        public string Name { get; set; }
        public uint PortID { get; set; }
    }
}
