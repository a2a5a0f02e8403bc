/*
 * Groups a Network, a Segment and a Port into one object so they can be passed or stored together.
 */
using Vector.Networkinterfaces.ConfigData.Eth;
using Vector.Networkinterfaces.ConfigData.Net;

namespace Vector.HardwareConfigurator.Plugins.Util
{
    class NetworkSegmentPortTuple
    {
        internal Network Network { get; set; }
        internal Segment Segment { get; set; }
        internal Port Port { get; set; }
    }
}
