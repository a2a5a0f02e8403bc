namespace Vector.HardwareConfigurator.Plugins
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    internal abstract class CommonHwType : IHWType
    {
        #region fields

        #endregion

        #region constructors

        protected CommonHwType()
        {
            this.Variants = new List<IHWVariant>();
        }

        #endregion

        #region IHWType members

        public abstract string HWName
        {
            get;
        }

        public abstract uint HWType
        {
            get;
        }

        public abstract Bitmap HWBitMap
        {
            get;
        }

        /// <summary>
        /// Default picks the first registered variant and ignores the transceivers. An empty
        /// Variants list gives null.
        /// </summary>
        public virtual IHWVariant GetHWVariant(List<Tuple<uint, uint>> transceivers)
        {
            return this.Variants.FirstOrDefault();
        }

        /// <summary>
        /// return the variant the belongs to the specified transceivers.
        /// </summary>
        /// <param name="transceivers">A list of transceivers</param>
        /// <param name="gigaBitTransceiverType">the gigabit type</param>
        /// <returns>The variant</returns>
        public IHWVariant GetHWVariantByTransceivers(List<Tuple<uint, uint>> transceivers, uint gigaBitTransceiverType)
        {
            // FirstOrDefault on uint yields 0 when nothing matches, so this is true when any
            // transceiver has the given type.
            bool iAnyTransIsGigaBit = transceivers.Select(c => c.Item1).FirstOrDefault(c => c.Equals(gigaBitTransceiverType)) == gigaBitTransceiverType;
            // True when any transceiver has the given type and its second value is at least 10.
            bool iAnyTransIsBR = transceivers.FirstOrDefault(c => (c.Item1.Equals(gigaBitTransceiverType) && c.Item2 >= 10)) != null;
            foreach (IHWVariant variant in this.Variants)
            {
                // A variant counts as high speed if any channel has an automotive PHY offering
                // 1000 full duplex. The legacy check below adds LegacyMode on top of that.
                bool iChannelSpeedIsHigh = variant.Channels.FirstOrDefault(x => x.PHYs.FirstOrDefault(y => (y.PhyType == PhyType.Automotive && y.Speeds.Contains(Speed.ThousandBaseT_FullDuplex)) ) != null ) != null;
                bool iChannelSpeedIsHighLegacyMode = variant.Channels.FirstOrDefault(x => x.PHYs.FirstOrDefault(y => ((y.PhyType == PhyType.Automotive) &&
                                                       (y.Speeds.Contains(Speed.ThousandBaseT_FullDuplex)) &&
                                                       (y.LegacyMode)                                         )) != null) != null;
                // Variants are tried in list order and the first match wins. If nothing matches,
                // the method returns null.
                if ((iAnyTransIsGigaBit == (iChannelSpeedIsHigh | iChannelSpeedIsHighLegacyMode)) &&
                    (iAnyTransIsBR == iChannelSpeedIsHighLegacyMode))
                {                    
                    return variant;
                }
            }

            return null;
        }

        /// <summary>
        /// returns true if the used HW device allows to use a Relay
        /// </summary>
        public virtual bool CanUseRelays 
        {
            get { return false; }
        }

        public List<IHWVariant> Variants { get; }
        #endregion
    }
}
