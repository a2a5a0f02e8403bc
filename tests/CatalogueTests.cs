/*
 * Checks the catalogue the plug-in service exposes: the order of the supported type names and
 * lookup of a type by name, numeric string or number. It also checks the variant counts per type,
 * how a variant is picked from transceiver lists, the speeds and uplinks a variant describes, and
 * that each default config validates cleanly. Variants are compared by reference with Assert.Same,
 * so the service must return the same variant objects on repeated calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vector.HardwareConfigurator.Plugins;
using Config = Vector.Networkinterfaces.ConfigData.Device.Config;
using Vector.Networkinterfaces.ConfigData.Uplink;
using Xunit;

namespace Vector.HardwareConfigurator.Plugins.Tests
{
    public class CatalogueTests
    {
        private readonly PluginAPIService mService = new PluginAPIService();

        /// <summary>
        /// Gives pairs with the given first values and 0 as the second value. For example, (1, 2)
        /// becomes [(1,0), (2,0)].
        /// </summary>
        private static List<Tuple<uint, uint>> Transceivers(params uint[] types)
        {
            return types.Select(t => Tuple.Create(t, 0u)).ToList();
        }

        [Fact]
        public void SupportedTypesAreListedInCatalogueOrder()
        {
            Assert.Equal(new[] { "VN5610", "VN5640", "VN5610A", "VN5430", "VN5620", "VN5650", "VN5240", "VT6306" },
                this.mService.GetSupportedHWType());
        }

        [Fact]
        public void TypeIsFoundByNameOrNumber()
        {
            // A name, a numeric string and a plain number all resolve, and an unknown name gives
            // null rather than an exception.
            Assert.Equal(66u, this.mService.GetHWType("VN5620").HWType);
            Assert.Equal("VN5640", this.mService.GetHWType("89").HWName);
            Assert.Equal("VN5650", this.mService.GetHWType(0x44).HWName);
            Assert.Null(this.mService.GetHWType("VN9999"));
        }

        [Fact]
        public void VariantsAreListedPerType()
        {
            Assert.Equal(8, this.mService.GetHWVariants("VN5240").Count);
            Assert.Equal(3, this.mService.GetHWVariants("VN5640").Count);
            Assert.Single(this.mService.GetHWVariants("VN5610A"));
            // An unknown type gives a null list, not an empty one.
            Assert.Null(this.mService.GetHWVariants("VN9999"));
        }

        [Fact]
        public void VariantIsPickedFromTransceiversBySampledSlots()
        {
            // Ten transceivers with 1024 in the second and last slots select the fourth VN5240
            // variant. With only three transceivers none matches, so matching looks at slots past
            // the third.
            IHWVariant variant = this.mService.GetHWVariant("VN5240", Transceivers(0, 1024, 0, 0, 0, 0, 0, 0, 0, 1024));
            Assert.Same(this.mService.GetHWVariants("VN5240")[3], variant);
            Assert.Null(this.mService.GetHWVariant("VN5240", Transceivers(0, 1024, 0)));
        }

        [Fact]
        public void VariantIsPickedFromGigabitTransceiverAndItsSecondValue()
        {
            List<IHWVariant> variants = this.mService.GetHWVariants("VN5640");
            // Types 1 and 2 select the first VN5640 variant, and 774 with second value 9 beside
            // type 1 selects the second. 774 with 10 alone selects the third, so for 774 the
            // second tuple value decides.
            Assert.Same(variants[0], this.mService.GetHWVariant("VN5640", Transceivers(1, 2)));
            Assert.Same(variants[1], this.mService.GetHWVariant("VN5640", new List<Tuple<uint, uint>> { Tuple.Create(1u, 0u), Tuple.Create(774u, 9u) }));
            Assert.Same(variants[2], this.mService.GetHWVariant("VN5640", new List<Tuple<uint, uint>> { Tuple.Create(774u, 10u) }));
            Assert.Same(this.mService.GetHWVariants("VN5620")[0], this.mService.GetHWVariant("VN5620", Transceivers(774)));
        }

        [Fact]
        public void VariantDescribesChannelSpeedsAndUplinks()
        {
            IHWVariant variant = this.mService.GetHWVariants("VN5650")[0];
            // Channel 14 of VN5650 must offer Auto100G but no 10BASE-T speed on its first PHY.
            List<Speed> speeds = variant.Channels.Single(c => c.PortID == 14).PHYs[0].Speeds;
            Assert.DoesNotContain(Speed.TenBaseT_FullDuplex, speeds);
            Assert.DoesNotContain(Speed.TenBaseT_HalfDuplex, speeds);
            Assert.Contains(Speed.Auto100G, speeds);
            Assert.Contains(UplinkType.Ethernet, variant.Uplinks.Single(u => u.PortID == 12).AllowedUplinks);
            // CASC is an alias of ASL in UplinkType, so this passes whenever ASL is allowed.
            Assert.Contains(UplinkType.CASC, this.mService.GetHWVariants("VN5640")[0].Uplinks.Single(u => u.PortID == 12).AllowedUplinks);
        }

        [Fact]
        public void EveryVariantHasAValidDefaultConfig()
        {
            foreach (string name in this.mService.GetSupportedHWType())
            {
                foreach (IHWVariant variant in this.mService.GetHWVariants(name))
                {
                    Config config = variant.DefaultConfig;
                    Assert.NotNull(config);
                    // Empty means the default config produces no error of any severity.
                    Assert.Empty(variant.Validate(config));
                }
            }
        }
    }
}
