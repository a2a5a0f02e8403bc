/*
 * Pairs a Network with a Segment so both can be passed or stored as one object.
 */
using Vector.Networkinterfaces.ConfigData.Net;
using Vector.Networkinterfaces.ConfigData.Eth;

namespace Vector.HardwareConfigurator.Plugins.Util
{
    class NetworkSegmentPair
    {
        internal Network Network { get; set; }
        internal Segment Segment { get; set; }
    }
}
