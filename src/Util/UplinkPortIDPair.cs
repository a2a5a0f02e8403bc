/*
 * Pairs an Uplink with a numeric port ID so both can be passed as one object.
 */
using Vector.Networkinterfaces.ConfigData.Eth;
using Vector.Networkinterfaces.ConfigData.Uplink;

namespace Vector.HardwareConfigurator.Plugins.Util
{
    class UplinkPortIDPair
    {

        internal Uplink Uplink { get; set; }
        internal uint PortID { get; set; }
    }
}
