/*
 * Registers the VN5610A type under code 101 by reusing VN5610_Variant, so it has the same
 * channels, uplinks and limits as VN5610 and differs only in name and code.
 */
using System;
using System.Drawing;
using Vector.HardwareConfigurator.Plugins.CommonImplementations;
using Vector.Networkinterfaces.ConfigData.Eth;
using Vector.Networkinterfaces.ConfigData.Uplink;

namespace Vector.HardwareConfigurator.Plugins
{
    class VN5610A : CommonHwType
    {
        internal VN5610A()
        {
            this.Variants.Add(new VN5610_Variant(this));
        }

        public override string HWName => "VN5610A";
        public override uint HWType => 101;
        public override Bitmap HWBitMap => throw new NotImplementedException();
    }
}
