/*
 * Models the VN5240 hardware type as eight slot-layout variants and picks the one matching the
 * transceivers reported for a device. The constructor registers the variants, and GetHWVariant
 * samples three transceiver positions, one per block of four channels. It compares each with the
 * LegacyMode of the first PHY on the channel at the same index. Name and type id are constants,
 * and no bitmap is supplied.
 */
namespace Vector.HardwareConfigurator.Plugins
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// Represents the VN5240 Switch
    /// </summary>
    internal class VN5240 : CommonHwType
    {
        #region constructor

        /// <summary>
        /// Constructor of the Switch
        /// </summary>
        internal VN5240()
        {
            // Registration order is the search order of GetHWVariant, which returns the first
            // match; the eight layouts each give a different pattern on channels 1, 5 and 9, so at
            // most one can match.
            this.Variants.Add(new VN5240Variant_A0A0A0(this));
            this.Variants.Add(new VN5240Variant_A2A2A2(this));
            this.Variants.Add(new VN5240Variant_A0A0A2(this));
            this.Variants.Add(new VN5240Variant_A0A2A0(this));
            this.Variants.Add(new VN5240Variant_A2A0A0(this));
            this.Variants.Add(new VN5240Variant_A2A2A0(this));
            this.Variants.Add(new VN5240Variant_A2A0A2(this));
            this.Variants.Add(new VN5240Variant_A0A2A2(this));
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
            
            // With nine or fewer entries, index 9 would be out of range, so such lists skip the
            // search and yield null.
            if (transceivers.Count > 9)
            {
                // Only Item1, the transceiver type, is read, and Item2 is ignored. Example: 1024
                // at indices 1 and 9 with another type at 5 gives true, false, true, which matches
                // VN5240Variant_A0A2A0, whose channels 0–3 and 8–11 have LegacyMode true.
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
                return "VN5240";
            }
        }

        public override uint HWType
        {
            get
            {
                // Type id reported for this device.
                return 0x40;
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
