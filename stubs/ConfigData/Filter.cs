// Replacement for the host's device config data model (stubs/): filter rules and their fields.
using System.Collections.Generic;

namespace Vector.Networkinterfaces.ConfigData.Filter
{
    public class Config
    {
        public List<Rule> Rule { get; set; } = new List<Rule>();
    }

    public class Rule
    {
        public List<uint> PortID { get; set; } = new List<uint>();
        public List<uint> UplinkID { get; set; } = new List<uint>();
        public List<Field> Fields { get; set; } = new List<Field>();
    }

    public class Field
    {
        public FieldType Type { get; set; }
        public byte[] Mask { get; set; } = new byte[0];
    }

    public enum FieldType
    {
        Dmacid,
        VlanTag,
        VlanPrio,
        VlanId,
        EthDstAddrHigh,
        EthSrcAddrHigh,
        Ipv4DstAddr,
        Ipv4SrcAddr,
        EthDstAddr,
        EthSrcAddr,
        Ipv6DstAddr,
        Ipv6SrcAddr
    }
}
