/*
 * Checks which validation errors the first variant of a named type reports for hand-built configs.
 * Most tests compare the full sequence of error types with Assert.Equal, so the order of the
 * checks matters as much as which errors appear. Configs are written as JSON with single quotes
 * and parsed, or extended afterwards with Rule, Network and Port objects. The last two tests check
 * that MayAddFilterRule and MayAddFilterField answer without changing the lists they are given.
 */
using System.Collections.Generic;
using System.Linq;
using Vector.HardwareConfigurator.Plugins;
using Vector.Networkinterfaces.ConfigData.Filter;
using Vector.Networkinterfaces.ConfigData.Net;
using Xunit;
using Config = Vector.Networkinterfaces.ConfigData.Device.Config;

namespace Vector.HardwareConfigurator.Plugins.Tests
{
    public class ValidationTests
    {
        private readonly PluginAPIService mService = new PluginAPIService();

        /// <summary>
        /// Segment 1 holds port 0. The filter and VLAN tests refer to port 0, so it must be a known
        /// port there.
        /// </summary>
        private const string ONE_PORT_NETWORK = "'network': { 'network': [ { 'name': 'N', 'segment': [ { 'segmentID': 1, 'port': [ { 'portID': 0 } ] } ] } ] }";
        /// <summary>
        /// An enabled USB uplink. It is added where a test must not also get the missing-active-USB
        /// error that the VN5640 case below reports for a disabled one.
        /// </summary>
        private const string ACTIVE_USB = "{ 'uplinkID': 1, 'type': 'USB', 'adminMode': true }";

        private static Config Parse(string json)
        {
            // Every single quote becomes a double quote, so names in these fragments cannot
            // contain apostrophes. The empty ethernet section keeps Ethernet non-null.
            return Config.Parser.ParseJson(("{ 'ethernet': {}, " + json + " }").Replace('\'', '"'));
        }

        private ValidationErrorType[] Errors(string hwName, Config config)
        {
            // Only error types are compared; severity and text are ignored.
            return this.mService.GetHWVariants(hwName)[0].Validate(config).Select(e => e.GetValidationErrorType()).ToArray();
        }

        private static Rule RuleOn(uint portId, params FieldType[] types)
        {
            // The collection initializer adds portId to the list the property already holds.
            Rule rule = new Rule { PortID = { portId } };
            rule.Fields.AddRange(types.Select(t => new Field { Type = t }));
            return rule;
        }

        [Fact]
        public void PhysMustBeUniqueAndKnownChannels()
        {
            // On VN5240, port 3 given twice yields one duplicate error, and port 20 yields one
            // unknown-port error.
            Config config = Config.Parser.ParseJson("{ \"ethernet\": { \"phy\": [ { \"portID\": 3 }, { \"portID\": 3 }, { \"portID\": 20 } ] } }");
            Assert.Equal(new[] { ValidationErrorType.DuplicatePhysicalPortNumber, ValidationErrorType.UnknownPhysicalPortNumber },
                this.Errors("VN5240", config));
        }

        [Fact]
        public void NetworkNamesSegmentIDsAndPortIDsMustBeUnique()
        {
            // The same network is listed twice, so its name, segment ID 1 and port 0 each collide
            // once.
            string network = "{ 'name': 'A', 'segment': [ { 'segmentID': 1, 'port': [ { 'portID': 0 } ] } ] }";
            Assert.Equal(new[] { ValidationErrorType.DuplicateNetworkName, ValidationErrorType.DuplicateSegmentID, ValidationErrorType.DuplicatePortID },
                this.Errors("VN5240", Parse("'network': { 'network': [ " + network + ", " + network + " ] }")));
        }

        [Fact]
        public void UplinkIDsPortsAndUSBMustBeUnique()
        {
            // The second uplink 1 is disabled but still counts toward duplicate IDs and multiple
            // USB uplinks. ETH is the Ethernet alias, and the Ethernet uplink and the mirror both
            // name port 12.
            Config config = Parse("'host': { 'uplink': [ " + ACTIVE_USB + ", { 'uplinkID': 1, 'type': 'USB' }, "
                                  + "{ 'uplinkID': 2, 'type': 'ETH', 'adminMode': true, 'ethernet': { 'portID': [ 12 ] } }, "
                                  + "{ 'uplinkID': 3, 'type': 'Mirror', 'adminMode': true, 'mirror': { 'portID': 12 } } ] }");
            Assert.Equal(new[] { ValidationErrorType.DuplicateUplinkID, ValidationErrorType.DuplicatePhysicalPortNumberForUplink, ValidationErrorType.MultipleUSBUplinks, ValidationErrorType.InvalidPhysicalPortNumberForMirror },
                this.Errors("VN5650", config));
        }

        [Fact]
        public void OnlyAnEnabledEthernetUplinkReservesItsPort()
        {
            string network = "'network': { 'network': [ { 'name': 'N', 'segment': [ { 'segmentID': 1, 'port': [ { 'portID': 12 } ] } ] } ] }";
            // "{0}" is filled in with string.Replace rather than string.Format, so the JSON braces
            // need no escaping.
            string host = "'host': { 'uplink': [ " + ACTIVE_USB + ", { 'uplinkID': 2, 'type': 'Ethernet', 'adminMode': {0}, 'ethernet': { 'portID': [ 12 ] } } ] }";
            // Port 12 is used by both the network and the Ethernet uplink, but the clash is
            // reported only while the uplink's adminMode is true.
            Assert.Equal(new[] { ValidationErrorType.IDUsedForPhysicalPortAndUplink },
                this.Errors("VN5650", Parse(network + ", " + host.Replace("{0}", "true"))));
            Assert.Empty(this.Errors("VN5650", Parse(network + ", " + host.Replace("{0}", "false"))));
        }

        [Fact]
        public void UplinksMustFitTheDeviceUplinkSlots()
        {
            // Uplinks without adminMode parse as disabled yet are still checked. On VN5240 the
            // expected errors are a port-less Ethernet uplink, Ethernet on 15 or 12 rejected once,
            // the mirror on 12 rejected, and USB not allowed.
            Config config = Parse("'host': { 'uplink': [ { 'uplinkID': 1, 'type': 'Ethernet' }, "
                                  + "{ 'uplinkID': 2, 'type': 'Ethernet', 'ethernet': { 'portID': [ 15 ] } }, "
                                  + "{ 'uplinkID': 3, 'type': 'Ethernet', 'ethernet': { 'portID': [ 12 ] } }, "
                                  + "{ 'uplinkID': 4, 'type': 'Mirror', 'mirror': { 'portID': 12 } }, "
                                  + "{ 'uplinkID': 5, 'type': 'USB' } ] }");
            Assert.Equal(new[] { ValidationErrorType.EthernetUplinkMissingPortID, ValidationErrorType.InvalidPhysicalPortNumberForEthernetUplink, ValidationErrorType.InvalidPhysicalPortNumberForMirror, ValidationErrorType.MissingAllowedUSBUplink },
                this.Errors("VN5240", config));

            Assert.Equal(new[] { ValidationErrorType.MissingActiveUSBUplink },
                this.Errors("VN5640", Parse("'host': { 'uplink': [ { 'uplinkID': 1, 'type': 'USB', 'adminMode': false } ] }")));
        }

        [Fact]
        public void VlansMustReferToKnownSegmentsAndPorts()
        {
            // Only one error is expected for segment 9, so its port 5 is not reported again. In
            // segment 1, port 5, the repeated VLAN ID 10 and table port 6 each add one error.
            Config config = Parse(ONE_PORT_NETWORK + ", 'vlan': { 'segment': [ { 'segmentID': 9, 'port': [ { 'portID': 5 } ] }, "
                                  + "{ 'segmentID': 1, 'port': [ { 'portID': 0 }, { 'portID': 5 } ], 'table': [ { 'vlanId': 10, 'portID': [ 0 ] }, { 'vlanId': 10, 'portID': [ 6 ] } ] } ] }");
            Assert.Equal(new[] { ValidationErrorType.UnknownSegmentIDInVLAN, ValidationErrorType.UnknownPortIDInVLAN, ValidationErrorType.DuplicateVLANEntry, ValidationErrorType.UnknownPortIDInVLAN },
                this.Errors("VN5240", config));
        }

        [Fact]
        public void FilterRulesMustBeConsistent()
        {
            // Port 0 and ASL uplink 1 are known, while port 7 and uplink 4 are not. VlanId appears
            // twice, and Ipv4DstAddr with Ipv6SrcAddr mixes address families.
            Config config = Parse(ONE_PORT_NETWORK + ", 'host': { 'uplink': [ { 'uplinkID': 1, 'type': 'ASL' } ] }, "
                                  + "'filter': { 'rule': [ { 'portID': [ 0, 7 ], 'uplinkID': [ 1, 4 ], 'fields': [ { 'type': 'VlanId' }, { 'type': 'VlanId' }, { 'type': 'Ipv4DstAddr' }, { 'type': 'Ipv6SrcAddr' } ] } ] }");
            Assert.Equal(new[] { ValidationErrorType.DuplicateFilterField, ValidationErrorType.UnknownUplinkIDInFilter, ValidationErrorType.UnknownPortNumberInFilter, ValidationErrorType.MixedIPv4AndIPv6 },
                this.Errors("VN5240", config));
        }

        [Fact]
        public void RuleCountIsLimitedPerPhysicalPortAndOverAllVirtualPorts()
        {
            Config config = Parse("'network': { 'network': [ { 'name': 'N', 'segment': [ { 'segmentID': 1, 'port': [ { 'portID': 0 }, { 'portID': 64 }, { 'portID': 65 } ] } ] } ] }, 'filter': {}");
            for (uint i = 0; i < 17; i++)
            {
                config.Filter.Rule.Add(RuleOn(0));
                config.Filter.Rule.Add(RuleOn(64 + i % 2));
            }
            Assert.Equal(new[] { ValidationErrorType.PhysicalPortFilterRuleCountExceeded, ValidationErrorType.VirtualPortsFilterRuleCountExceeded },
                this.Errors("VN5430", config));
        }

        [Fact]
        public void ByteCountPaysEachFieldTypeOncePerPort()
        {
            Config config = Parse(ONE_PORT_NETWORK + ", 'filter': {}");
            config.Filter.Rule.Add(RuleOn(0, FieldType.EthDstAddr, FieldType.EthSrcAddr, FieldType.Ipv4DstAddr, FieldType.Ipv4SrcAddr));
            config.Filter.Rule.Add(RuleOn(0, FieldType.VlanId, FieldType.VlanTag, FieldType.VlanPrio, FieldType.Dmacid, FieldType.EthDstAddrHigh, FieldType.EthDstAddr));
            // EthDstAddr appears in both rules on port 0 and is still within budget, because each
            // field type is paid once per port.
            Assert.Empty(this.Errors("VN5430", config));

            config.Filter.Rule.Add(RuleOn(0, FieldType.EthSrcAddrHigh));
            // One more field type on the same port pushes it over the budget.
            Assert.Equal(new[] { ValidationErrorType.FilterByteCountExceeded }, this.Errors("VN5430", config));
        }

        [Fact]
        public void ByteCountPaysFourBytesPerIPv6WordNotFullyMasked()
        {
            // Masks are base64 byte arrays in the JSON. The first Ipv6DstAddr mask keeps the rule
            // within the VN5430 budget, and the second must exceed it.
            string filter = ONE_PORT_NETWORK + ", 'filter': { 'rule': [ { 'portID': [ 0 ], 'fields': [ { 'type': 'EthDstAddr' }, { 'type': 'Ipv6SrcAddr', 'mask': 'AAAAAAAAAAAAAAAAAAAAAA==' }, { 'type': 'Ipv6DstAddr', 'mask': '{0}' } ] } ] }";
            Assert.Empty(this.Errors("VN5430", Parse(filter.Replace("{0}", "//////////8AAAAAAAAAAA=="))));
            Assert.Equal(new[] { ValidationErrorType.FilterByteCountExceeded },
                this.Errors("VN5430", Parse(filter.Replace("{0}", "/////wAAAAAAAAAAAAAAAA=="))));
        }

        [Fact]
        public void NetworkLimitsOfTheVariantAreEnforced()
        {
            // The empty network section gives a non-null Network list to fill, and the active USB
            // uplink avoids an uplink error.
            Config config = Parse("'host': { 'uplink': [ " + ACTIVE_USB + " ] }, 'network': {}");
            for (uint i = 1; i <= 3; i++)
            {
                // Three networks, each with one segment whose ID is 1, 2 or 3.
                config.Network.Network.Add(new Network { Name = "N" + i, Segment = { new Segment { SegmentID = i } } });
            }
            // All ports go into the first segment: 3 physical ports (0 to 2) and 17 virtual ports
            // (64 to 80).
            List<Port> ports = config.Network.Network[0].Segment[0].Port;
            for (uint i = 0; i < 3; i++)
            {
                ports.Add(new Port { PortID = i });
            }
            for (uint i = 64; i < 81; i++)
            {
                ports.Add(new Port { PortID = i });
            }
            // VN5610 must reject all of these counts, in this exact order of checks.
            Assert.Equal(new[] { ValidationErrorType.PhysicalPortCountExceeded, ValidationErrorType.NetworkCountExceeded, ValidationErrorType.VirtualPortCountExceeded, ValidationErrorType.SegmentCountExceeded, ValidationErrorType.PhysicalPortCountPerSegmentExceeded, ValidationErrorType.VirtualPortCountPerSegmentExceeded },
                this.Errors("VN5610", config));
        }

        [Fact]
        public void MayAddFilterRuleWhilePortHasFewerThanSixteenRules()
        {
            IHWVariant variant = this.mService.GetHWVariants("VN5430")[0];
            // The default config allows a rule on port 0.
            Assert.True(variant.MayAddFilterRule(variant.DefaultConfig, 0));
            Config config = Parse(ONE_PORT_NETWORK + ", 'filter': {}");
            for (int i = 0; i < 15; i++)
            {
                config.Filter.Rule.Add(RuleOn(0));
            }
            // With 15 rules one more is allowed, and with 16 it is not.
            Assert.True(variant.MayAddFilterRule(config, 0));
            config.Filter.Rule.Add(RuleOn(0));
            List<Rule> before = config.Filter.Rule.ToList();
            Assert.False(variant.MayAddFilterRule(config, 0));
            // Rule has no own equality, so this checks that the same rule objects remain in the
            // same order after the query.
            Assert.Equal(before, config.Filter.Rule);
        }

        [Fact]
        public void MayAddFilterFieldWithinTheByteBudget()
        {
            IHWVariant variant = this.mService.GetHWVariants("VN5430")[0];
            Config config = Parse("'filter': {}");
            // Eight field types already sit on port 0, and the config has no network section.
            Rule rule = RuleOn(0, FieldType.EthDstAddr, FieldType.EthSrcAddr, FieldType.Ipv4DstAddr, FieldType.Ipv4SrcAddr, FieldType.VlanId, FieldType.VlanTag, FieldType.VlanPrio, FieldType.Dmacid);
            config.Filter.Rule.Add(rule);
            List<Field> before = rule.Fields.ToList();
            // EthDstAddrHigh still fits the byte budget, but Ipv6SrcAddr does not.
            Assert.True(variant.MayAddFilterField(config, rule, new Field { Type = FieldType.EthDstAddrHigh }));
            Assert.False(variant.MayAddFilterField(config, rule, new Field { Type = FieldType.Ipv6SrcAddr, Mask = new byte[16] }));
            // Asking must leave the rule's field list unchanged.
            Assert.Equal(before, rule.Fields);
        }
    }
}
