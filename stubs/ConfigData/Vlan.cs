// Replacement for the host's device config data model (stubs/): VLAN tables per segment.
using System.Collections.Generic;

namespace Vector.Networkinterfaces.ConfigData.Vlan
{
    public class Config
    {
        public List<SegmentEntry> Segment { get; set; } = new List<SegmentEntry>();
    }

    public class SegmentEntry
    {
        public uint SegmentID { get; set; }
        public List<PortEntry> Port { get; set; } = new List<PortEntry>();
        public List<TableEntry> Table { get; set; } = new List<TableEntry>();
    }

    public class PortEntry
    {
        public uint PortID { get; set; }
    }

    public class TableEntry
    {
        public uint VlanId { get; set; }
        public List<uint> PortID { get; set; } = new List<uint>();
    }
}
