/*
 * Models the VN5650 hardware type through eight registered slot layouts and maps a reported
 * transceiver list to one of them. GetHWVariant reads the types of the transceivers at indices 1,
 * 5 and 9. It then looks for the layout whose channels at those indices carry a first PHY with the
 * matching LegacyMode. The name, the type id and the null bitmap are fixed.
 */
namespace Vector.HardwareConfigurator.Plugins
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// Represents the VN5650 Switch
    /// </summary>
    internal class VN5650 : CommonHwType
    {
        #region constructor

        /// <summary>
        /// Constructor of the Switch
        /// </summary>
        internal VN5650()
        {
            // The search in GetHWVariant walks this list in order and stops at the first hit;
            // since each layout yields a different pattern on channels 1, 5 and 9, at most one can
            // match.
            this.Variants.Add(new VN5650Variant_A0A0A0(this));
            this.Variants.Add(new VN5650Variant_A2A2A2(this));
            this.Variants.Add(new VN5650Variant_A0A0A2(this));
            this.Variants.Add(new VN5650Variant_A0A2A0(this));
            this.Variants.Add(new VN5650Variant_A2A0A0(this));
            this.Variants.Add(new VN5650Variant_A2A2A0(this));
            this.Variants.Add(new VN5650Variant_A2A0A2(this));
            this.Variants.Add(new VN5650Variant_A0A2A2(this));
        }
        #endregion

        #region public functions

        /// <summary>
        /// return the variant the belongs to the specified transceivers.
        /// </summary>
        /// <param name="transceivers">A list of transceivers</param>
        /// <returns>The variant</returns>
        public override IHWVariant GetHWVariant(List<Tuple<uint, uint>> transceivers)
        {
            const uint GigaBitTransceiverType = 1024;

            // Lists with nine or fewer entries return null without searching, which also keeps
            // ElementAt(9) from throwing.
            if (transceivers.Count > 9)
            {
                // A transceiver counts as high speed only when Item1 equals
                // GigaBitTransceiverType, and Item2 plays no part. Example: 1024 at index 1 and
                // other types at 5 and 9 give true, false, false, which is matched by
                // VN5650Variant_A0A2A2, whose channels 0–3 alone have LegacyMode true.
                bool iSecondTransceiverIsHighSpeed = transceivers.ElementAt(1).Item1 == GigaBitTransceiverType;
                bool iSixthTransceiverIsHighSpeed = transceivers.ElementAt(5).Item1 == GigaBitTransceiverType;
                bool iTenthTransceiverIsHighSpeed = transceivers.ElementAt(9).Item1 == GigaBitTransceiverType;

                foreach (IHWVariant variant in this.Variants)
                {
                    bool iSecondChannelIsHighSpeed = variant.Channels.ElementAt(1).PHYs.ElementAt(0).LegacyMode;
                    bool iSixthChannelIsHighSpeed = variant.Channels.ElementAt(5).PHYs.ElementAt(0).LegacyMode;
                    bool iTenthChannelIsHighSpeed = variant.Channels.ElementAt(9).PHYs.ElementAt(0).LegacyMode;

                    if ((iSecondTransceiverIsHighSpeed == iSecondChannelIsHighSpeed) &&
                        (iSixthTransceiverIsHighSpeed == iSixthChannelIsHighSpeed) &&
                        (iTenthTransceiverIsHighSpeed == iTenthChannelIsHighSpeed))
                    {
                        return variant;
                    }
                }
            }

            return null;
        }
        #endregion

        #region override members

        public override string HWName
        {
            get
            {
                return "VN5650";
            }
        }

        public override uint HWType
        {
            get
            {
                // Type id reported for this device.
                return 0x44;
            }
        }

        public override Bitmap HWBitMap
        {
            get
            {
                return null;
            }
        }
        #endregion
    }
}
