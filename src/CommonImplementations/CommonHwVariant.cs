/*
 * Implements the checks shared by hardware variants: it loads an optional default device
 * configuration from a JSON file, and it validates a device configuration against the limits and
 * port layout of the variant. Validate builds flattened lists of network/segment/port and
 * uplink/port pairs once and passes them to the private validators, which each return their own
 * list of errors. Those lists are then joined in a fixed order. The filter checks group rules by
 * port, with every port ID at or above 64 folded into one shared virtual-port bucket.
 * MayAddFilterField and MayAddFilterRule add an item to the caller's configuration, run one filter
 * check, and then remove the item again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Vector.HardwareConfigurator.Plugins.Util;
using Vector.Networkinterfaces.ConfigData.Device;
using Vector.Networkinterfaces.ConfigData.Eth;
using Vector.Networkinterfaces.ConfigData.Filter;
using Vector.Networkinterfaces.ConfigData.Net;
using Vector.Networkinterfaces.ConfigData.Uplink;
using Vector.Networkinterfaces.ConfigData.Vlan;

namespace Vector.HardwareConfigurator.Plugins.CommonImplementations
{
    /// <summary>
    /// Base for concrete variants, which supply the per-device limits and fill the Channels and
    /// Uplinks lists that the port checks compare against.
    /// </summary>
    public abstract class CommonHwVariant : IHWVariant
    {
        /// <summary>
        /// All lists start empty, so a subclass must fill Channels and Uplinks itself; with an
        /// empty Channels list, ValidatePhys reports every configured phy as an unknown port
        /// number.
        /// </summary>
        protected CommonHwVariant(IHWType hwType)
        {
            Channels = new List<IChannel>();
            Uplinks = new List<IUplink>();
            PortWithoutTwinkle = new List<int>();
            HWType = hwType;
        }

        public IHWType HWType { get; }

        /// <summary>
        /// Defaults to false and the feature flags below default to true; a variant overrides only
        /// what differs.
        /// </summary>
        public virtual bool CanUseRelays => false;

        public Bitmap HWBitMap => throw new NotImplementedException();

        public List<IChannel> Channels { get; }
        public List<IUplink> Uplinks { get; }
        public List<int> PortWithoutTwinkle { get; }

        public virtual bool SupportsVLAN { get; } = true;
        public virtual bool SupportsSwitch { get; } = true;
        public virtual bool SupportsLink { get; } = true;
        /// <summary>
        /// These limits are nullable, and a null value turns the matching check in
        /// ValidateNetworkLimits off; a lifted comparison with null is false, so no error is
        /// raised.
        /// </summary>
        public abstract int? NumberOfVirtualPortsPerSegment { get; }
        public abstract int? NumberOfVirtualPortsPerDevice { get; }
        public abstract int? NumberOfPhysicalPortsPerSegment { get; }
        public abstract int? NumberOfPhysicalPortsPerDevice { get; }
        public abstract int? NumberOfSegmentsPerDevice { get; }
        public abstract int? NumberOfVLANsPerDevice { get; }


        /// <summary>
        /// Returns null when the JSON file can't be read; otherwise it parses the text as a
        /// protobuf device Config. The file is read again on every get, so each caller gets a fresh
        /// object it may change.
        /// </summary>
        public Vector.Networkinterfaces.ConfigData.Device.Config DefaultConfig
        {
            get
            {
                // Null here stands for any read failure, not for an empty file.
                string gpbJson = DefaultConfigGPBJson;
                if (gpbJson == null)
                {
                    return null;
                }

                return Vector.Networkinterfaces.ConfigData.Device.Config.Parser.ParseJson(gpbJson);
            }
        }

        /// <summary>
        /// Defaults to the hardware name; for HWName "X" the file read is "&lt;assembly
        /// dir&gt;/HardwareInterfaces/X.json".
        /// </summary>
        protected virtual string DefaultConfigJsonFileName => HWType.HWName;

        private string DefaultConfigGPBJson
        {
            get
            {
                try
                {
                    // The path is built next to the executing assembly, not the working directory;
                    // every exception (missing file, no access, bad path) is caught and turned
                    // into null.
                    return File.ReadAllText(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) +
                                            "/HardwareInterfaces/" + DefaultConfigJsonFileName + ".json");
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Bytes of filter space that each field type takes. Types not listed count as zero here;
        /// IPv6 address fields are sized separately from their masks in ValidateByteCount.
        /// </summary>
        public static readonly Dictionary<FieldType, int> FIELD_TYPE_TO_BYTE_COUNT = new Dictionary<FieldType, int>
        {
            {FieldType.Dmacid, 2},
            {FieldType.VlanTag, 2},
            {FieldType.VlanPrio, 2},
            {FieldType.VlanId, 2},
            {FieldType.EthDstAddrHigh, 2},
            {FieldType.EthSrcAddrHigh, 2},
            {FieldType.Ipv4DstAddr , 4},
            {FieldType.Ipv4SrcAddr , 4},
            {FieldType.EthDstAddr , 6},
            {FieldType.EthSrcAddr , 6},
        };

        /// <summary>
        /// Upper limit on the summed byte cost of distinct field types over all rules that apply to
        /// one port.
        /// </summary>
        public const int BYTE_COUNT_PER_FILTER = 30;
        /// <summary>
        /// Upper limit on rules per port; ValidateByteCount also uses it as the end of its IPv6
        /// mask loop, which covers mask bytes 0 to 15.
        /// </summary>
        private const int FILTER_COUNT_PER_PORT = 16;

        /// <summary>
        /// Port IDs below this are treated as physical; IDs at or above it are virtual and share
        /// one bucket keyed by this value in the filter checks.
        /// </summary>
        private const int MAX_PORT_ID = 64;

        /// <summary>
        /// Sums, per port, the byte cost of all field types used by the rules that apply to that
        /// port, and reports each port whose total is over BYTE_COUNT_PER_FILTER.
        /// </summary>
        private static IEnumerable<ValidationError> ValidateByteCount(Vector.Networkinterfaces.ConfigData.Device.Config devConfig)
        {
            List<ValidationError> listOfErrors = new List<ValidationError>();

            // Without a filter section nothing can exceed the budget; a null Network is allowed
            // and leaves networkSegmentPortsList null.
            if (devConfig.Filter == null)
            {
                return listOfErrors;
            }

            IEnumerable<NetworkSegmentPair> networkSegmentList = devConfig.Network?.Network.SelectMany(network => network.Segment,
                (network, segment) => new NetworkSegmentPair { Network = network, Segment = segment });

            List<NetworkSegmentPortTuple> networkSegmentPortsList = networkSegmentList?.SelectMany(networkSegment => networkSegment.Segment.Port,
                (networkSegment, port) => new NetworkSegmentPortTuple { Network = networkSegment.Network, Segment = networkSegment.Segment, Port = port }).ToList();

            // Each port key maps to every rule that applies to it; AddToList is expected to create
            // the list for a new key.
            Dictionary<uint, List<Rule>> portToRuleDictionary = new Dictionary<uint, List<Rule>>();
            foreach (Rule rule in devConfig.Filter.Rule)
            {
                // A rule with no port IDs applies to every port in the network config. Virtual
                // ports all land on key 64, so the same rule may be added there more than once;
                // that is harmless here because field types are made distinct before summing.
                if (!rule.PortID.Any() && networkSegmentPortsList != null)
                {
                    foreach (NetworkSegmentPortTuple networkSegmentPort in networkSegmentPortsList)
                    {
                        portToRuleDictionary.AddToList(networkSegmentPort.Port.PortID >= MAX_PORT_ID ? MAX_PORT_ID : networkSegmentPort.Port.PortID, rule);
                    }
                }
                else
                {
                    foreach (uint portId in rule.PortID)
                    {
                        portToRuleDictionary.AddToList(portId >= MAX_PORT_ID ? MAX_PORT_ID : portId, rule);
                    }
                }
            }

            // Example: rules on one port using EthDstAddr (6) and VlanId (2) in two rules count 8,
            // since each distinct type counts once.
            foreach (KeyValuePair<uint, List<Rule>> portRulesPair in portToRuleDictionary)
            {
                List<Rule> rules = portRulesPair.Value;
                List<FieldType> fieldTypes = rules.SelectMany(rule => rule.Fields).Select(f => f.Type).ToList();
                int byteCount = NonIPv6ByteCount(fieldTypes);

                for (int i = 0; i < FILTER_COUNT_PER_PORT; i += 4)
                {
                    // The mask is checked in four 4-byte groups (i = 0, 4, 8, 12). Each group
                    // holding a byte other than 0xFF adds 4 bytes, so a destination mask with
                    // bytes 0 to 7 at 0x00 and the rest at 0xFF adds 8. A group counts once per
                    // port, whichever rule it comes from. Masks shorter than i + 4 bytes add
                    // nothing for that group.
                    if (rules.Any(x => x.Fields.Any(y => y.Type == FieldType.Ipv6DstAddr && y.Mask.Length > i + 3 && (y.Mask[i] != 0xFF || y.Mask[i + 1] != 0xFF || y.Mask[i + 2] != 0xFF || y.Mask[i + 3] != 0xFF))))
                    {
                        byteCount += 4;
                    }

                    // Source addresses are sized the same way, separately from destination, so
                    // both together can add up to 32 bytes on their own.
                    if (rules.Any(x => x.Fields.Any(y => y.Type == FieldType.Ipv6SrcAddr && y.Mask.Length > i + 3 && (y.Mask[i] != 0xFF || y.Mask[i + 1] != 0xFF || y.Mask[i + 2] != 0xFF || y.Mask[i + 3] != 0xFF))))
                    {
                        byteCount += 4;
                    }
                }

                if (byteCount > BYTE_COUNT_PER_FILTER)
                {
                    // The name is looked up by the exact key, so the virtual bucket (key 64) shows
                    // "Unknown Port" unless some port has ID exactly 64.
                    string portName = networkSegmentPortsList?.FirstOrDefault(x => x.Port.PortID == portRulesPair.Key)
                                          ?.Port.Name ?? "Unknown Port";
                    listOfErrors.Add(new ValidationError(Severity.Error,
                        String.Format("Filter rules for port '{0}' contain too many different filter types {1} byte/{2} byte.",
                            portName, byteCount, BYTE_COUNT_PER_FILTER), ValidationErrorType.FilterByteCountExceeded));
                }
            }
            return listOfErrors;
        }

        /// <summary>
        /// Each field type is counted once however many rules or fields use it, and types missing
        /// from the table add zero.
        /// </summary>
        private static int NonIPv6ByteCount(IEnumerable<FieldType> fieldTypes)
        {
            return fieldTypes.Distinct().Sum(f => FIELD_TYPE_TO_BYTE_COUNT.ContainsKey(f) ? FIELD_TYPE_TO_BYTE_COUNT[f] : 0);
        }

        /// <summary>
        /// Counts the rules that apply to each port and reports physical ports, and the shared
        /// virtual bucket, that hold more than FILTER_COUNT_PER_PORT rules.
        /// </summary>
        private static IEnumerable<ValidationError> ValidateFilterCount(Vector.Networkinterfaces.ConfigData.Device.Config devConfig)
        {
            List<ValidationError> listOfErrors = new List<ValidationError>();

            if (devConfig.Filter == null)
            {
                return listOfErrors;
            }

            IEnumerable<NetworkSegmentPair> networkSegmentList = devConfig.Network?.Network.SelectMany(network => network.Segment,
                (network, segment) => new NetworkSegmentPair { Network = network, Segment = segment });

            List<NetworkSegmentPortTuple> networkSegmentPortsList = networkSegmentList?.SelectMany(networkSegment => networkSegment.Segment.Port,
                (networkSegment, port) => new NetworkSegmentPortTuple { Network = networkSegment.Network, Segment = networkSegment.Segment, Port = port }).ToList();

            Dictionary<uint, List<Rule>> portToRuleDictionary = new Dictionary<uint, List<Rule>>();
            foreach (Rule rule in devConfig.Filter.Rule)
            {
                if (rule.PortID.Count == 0 && networkSegmentPortsList != null)
                {
                    // Port IDs are clamped to 64 and made distinct first, so a rule with no ports
                    // counts once in the virtual bucket, not once per virtual port; without
                    // Distinct, three virtual ports would count one rule three times.
                    foreach (uint portId in networkSegmentPortsList.Select(p => Math.Min(p.Port.PortID, MAX_PORT_ID)).Distinct())
                    {
                        portToRuleDictionary.AddToList(portId >= MAX_PORT_ID ? MAX_PORT_ID : portId, rule);
                    }
                }
                else
                {
                    foreach (uint portId in rule.PortID)
                    {
                        portToRuleDictionary.AddToList(portId >= MAX_PORT_ID ? MAX_PORT_ID : portId, rule);
                    }
                }
            }

            // Only buckets with more than 16 rules are looked at; 16 exactly is still allowed.
            foreach (KeyValuePair<uint, List<Rule>> portRulesPair in portToRuleDictionary.Where(x => x.Value.Count > FILTER_COUNT_PER_PORT))
            {
                // A physical port is only reported when the network config holds a port with that
                // ID; rules aimed at an unknown physical port ID raise no count error here.
                if (portRulesPair.Key < MAX_PORT_ID)
                {
                    NetworkSegmentPortTuple networkSegmentPort =
                        networkSegmentPortsList?.FirstOrDefault(x => x.Port.PortID == portRulesPair.Key);
                    if (networkSegmentPort != null)
                    {
                        listOfErrors.Add(new ValidationError(Severity.Error,
                            $"Port '{networkSegmentPort.Port.Name}' has too many filter rules {portRulesPair.Value.Count}/{FILTER_COUNT_PER_PORT}.",
                            ValidationErrorType.PhysicalPortFilterRuleCountExceeded));
                    }
                }
                else
                {
                    listOfErrors.Add(new ValidationError(Severity.Error,
                        $"Virtual ports have too many filter rules {portRulesPair.Value.Count}/{FILTER_COUNT_PER_PORT}.",
                        ValidationErrorType.VirtualPortsFilterRuleCountExceeded));
                }
            }

            return listOfErrors;
        }


        /// <summary>
        /// Answers whether adding the field would keep every port within the byte budget. The field
        /// is added to the caller's rule for the check, so filterRule must already be part of
        /// devConfig.Filter for the check to see it.
        /// </summary>
        public bool MayAddFilterField(Vector.Networkinterfaces.ConfigData.Device.Config devConfig, Rule filterRule, Field field)
        {
            filterRule.Fields.Add(field);

            bool valid = !ValidateByteCount(devConfig).Any();
            // The field is removed again so the caller's configuration ends as it began, whatever
            // the result.
            filterRule.Fields.Remove(field);
            return valid;
        }

        /// <summary>
        /// Answers whether one more rule on portId would keep every port within the rule count;
        /// devConfig.Filter must be non-null, as the probe rule is added to its list.
        /// </summary>
        public bool MayAddFilterRule(Vector.Networkinterfaces.ConfigData.Device.Config devConfig, int portId)
        {
            Rule rule = new Rule();
            rule.PortID.Add((uint)portId);

            // The probe rule has an explicit port, so it counts only toward that port's bucket, or
            // the virtual bucket for IDs of 64 and above.
            devConfig.Filter.Rule.Add(rule);
            bool valid = !ValidateFilterCount(devConfig).Any();
            devConfig.Filter.Rule.Remove(rule);
            return valid;
        }

        /// <summary>
        /// Runs every check and returns all errors in a fixed order, from phys and networks through
        /// uplinks, VLAN and filters to the device limits. An empty result means the configuration
        /// is accepted.
        /// </summary>
        public IEnumerable<ValidationError> Validate(Vector.Networkinterfaces.ConfigData.Device.Config devConfig)
        {
            List<ValidationError> listOfErrors = new List<ValidationError>();

            // A null Network section is replaced with an empty config, so the flattened lists
            // below are empty rather than null.
            List<NetworkSegmentPair> networkSegmentList = (devConfig.Network ?? new Vector.Networkinterfaces.ConfigData.Net.Config()).Network.SelectMany(network => network.Segment,
                (network, segment) => new NetworkSegmentPair { Network = network, Segment = segment }).ToList();
            List<NetworkSegmentPortTuple> networkSegmentPortsList = networkSegmentList.SelectMany(networkSegment => networkSegment.Segment.Port,
                (networkSegment, port) => new NetworkSegmentPortTuple { Network = networkSegment.Network, Segment = networkSegment.Segment, Port = port }).ToList();

            // Only enabled Ethernet uplinks are listed, one pair for each of their port IDs.
            List<UplinkPortIDPair> ethUplinksAndPorts = (from x in (devConfig.Host ?? new Vector.Networkinterfaces.ConfigData.Uplink.Config()).Uplink
                                                      where (x.Type == UplinkType.Ethernet && x.AdminMode)
                                                      from portID in x.Ethernet.PortID
                                                      select new UplinkPortIDPair {Uplink = x, PortID = portID}).ToList();

            // A mirror uplink has a single port, wrapped in a list so that it yields the same pair
            // shape as the Ethernet query.
            List<UplinkPortIDPair> mirrorUplinksAndPorts = (from x in (devConfig.Host ?? new Vector.Networkinterfaces.ConfigData.Uplink.Config()).Uplink
                                                      where (x.Type == UplinkType.Mirror && x.AdminMode)
                                                      from portID in new List<uint> { x.Mirror.PortID }
                                                      select new UplinkPortIDPair { Uplink = x, PortID = portID }).ToList();

            // All uplinks are grouped by ID, enabled or not; the groups are used for duplicate
            // checks and for checking filter uplink references.
            List<IGrouping<uint, Vector.Networkinterfaces.ConfigData.Uplink.Uplink>> uplinksByID = (from x in (devConfig.Host ?? new Vector.Networkinterfaces.ConfigData.Uplink.Config()).Uplink
                                                                                 group x by x.UplinkID).ToList();

            listOfErrors.AddRange(ValidatePhys(devConfig));
            listOfErrors.AddRange(ValidateNetwork(devConfig.Network, networkSegmentList, networkSegmentPortsList));
            listOfErrors.AddRange(ValidateUplinks(devConfig.Host, uplinksByID, ethUplinksAndPorts, mirrorUplinksAndPorts));
            // Port clashes between uplinks and network ports are only checked when both sections
            // are present.
            if (devConfig.Host != null && devConfig.Network != null)
            {
                listOfErrors.AddRange(ValidatePortIDUniqueness(ethUplinksAndPorts, mirrorUplinksAndPorts, networkSegmentPortsList));
            }

            listOfErrors.AddRange(ValidateVlanConsistency(devConfig.Vlan, networkSegmentList, networkSegmentPortsList));
            listOfErrors.AddRange(ValidateFilterConsistency(devConfig.Filter, uplinksByID, networkSegmentPortsList));
            listOfErrors.AddRange(ValidateFilterCount(devConfig));
            listOfErrors.AddRange(ValidateByteCount(devConfig));

            // Only the first uplink of each ID is checked by type; duplicate IDs are already
            // reported by ValidateUplinks.
            listOfErrors.AddRange(ValidateUplinksByType(uplinksByID.Select(u => u.First())));

            listOfErrors.AddRange(ValidateNetworkLimits(devConfig.Network, networkSegmentPortsList));

            // A variant that offers a USB uplink slot requires an enabled USB uplink in the
            // configuration.
            if (Uplinks.Any(x => x.AllowedUplinks.Contains(UplinkType.USB)))
            {
                if(!uplinksByID.Any(x => x.First().Type == UplinkType.USB && x.First().AdminMode))
                {
                    listOfErrors.Add(new ValidationError(Severity.Error, "No active USB uplink has been configured.",
                        ValidationErrorType.MissingActiveUSBUplink));
                }
            }

            return listOfErrors;
        }

        /// <summary>
        /// Compares port, network and segment counts with this variant's limits, splitting ports
        /// into physical (ID below 64) and virtual (ID 64 and above).
        /// </summary>
        private IEnumerable<ValidationError> ValidateNetworkLimits(Vector.Networkinterfaces.ConfigData.Net.Config networkConfig, IReadOnlyCollection<NetworkSegmentPortTuple> networkSegmentPortsList)
        {
            List<ValidationError> listOfErrors = new List<ValidationError>();
            if (networkConfig == null)
            {
                return listOfErrors;
            }

            int physPortCount = networkSegmentPortsList.Count(x => x.Port.PortID < MAX_PORT_ID);
            // The limit is a maximum, so the error fires only when the count is strictly higher; 4
            // ports against a limit of 4 pass.
            if (NumberOfPhysicalPortsPerDevice != null && NumberOfPhysicalPortsPerDevice < physPortCount)
            {
                listOfErrors.Add(new ValidationError(Severity.Error, $"Too many physical ports are used {physPortCount}/{NumberOfPhysicalPortsPerDevice}.", ValidationErrorType.PhysicalPortCountExceeded));
            }

            if (networkConfig.Network.Count > NumberOfPhysicalPortsPerDevice)
            {
                listOfErrors.Add(new ValidationError(Severity.Error, $"Too many networks are used {networkConfig.Network.Count}/{NumberOfPhysicalPortsPerDevice}.", ValidationErrorType.NetworkCountExceeded));
            }

            int virtPortCount = networkSegmentPortsList.Count(x => x.Port.PortID >= MAX_PORT_ID);
            if (NumberOfVirtualPortsPerDevice != null && NumberOfVirtualPortsPerDevice < virtPortCount)
            {
                listOfErrors.Add(new ValidationError(Severity.Error, $"Too many virtual ports are used {virtPortCount}/{NumberOfVirtualPortsPerDevice}.", ValidationErrorType.VirtualPortCountExceeded));
            }

            // Counts every segment across all networks, as the flattened pair list in Validate
            // does.
            int segmentCount = networkConfig.Network.SelectMany(network => network.Segment,
                (network, segment) => new NetworkSegmentPair { Network = network, Segment = segment }).Count();
            if (NumberOfSegmentsPerDevice != null && NumberOfSegmentsPerDevice < segmentCount)
            {
                listOfErrors.Add(new ValidationError(Severity.Error, $"Too many segments are used {segmentCount}/{NumberOfSegmentsPerDevice}.", ValidationErrorType.SegmentCountExceeded));
            }

            // The per-segment limits are checked for each segment on its own, so two segments with
            // 3 physical ports each pass a per-segment limit of 3.
            foreach (Network network in networkConfig.Network)
            {
                foreach (Segment segment in network.Segment)
                {
                    int segPhysPortCount = segment.Port.Count(x => x.PortID < MAX_PORT_ID);
                    if (NumberOfPhysicalPortsPerSegment != null && NumberOfPhysicalPortsPerSegment < segPhysPortCount)
                    {
                        listOfErrors.Add(new ValidationError(Severity.Error, $"Too many physical ports are used {segPhysPortCount} (max {NumberOfPhysicalPortsPerSegment}) for segment {segment.Name}.", ValidationErrorType.PhysicalPortCountPerSegmentExceeded));
                    }

                    int segVirtPortCount = segment.Port.Count(x => x.PortID >= MAX_PORT_ID);
                    if (NumberOfVirtualPortsPerSegment != null && NumberOfVirtualPortsPerSegment < segVirtPortCount)
                    {
                        listOfErrors.Add(new ValidationError(Severity.Error, $"Too many virtual ports are used {segVirtPortCount} (max {NumberOfVirtualPortsPerSegment}) for segment {segment.Name}.", ValidationErrorType.VirtualPortCountPerSegmentExceeded));
                    }
                }
            }

            return listOfErrors;
        }

        /// <summary>
        /// Checks each uplink's ports against the uplink slots this variant declares in Uplinks;
        /// types other than Ethernet, Mirror and USB are not checked.
        /// </summary>
        private IEnumerable<ValidationError> ValidateUplinksByType(IEnumerable<Vector.Networkinterfaces.ConfigData.Uplink.Uplink> uplinks)
        {
            List<ValidationError> listOfErrors = new List<ValidationError>();

            foreach (Vector.Networkinterfaces.ConfigData.Uplink.Uplink uplink in uplinks)
            {
                switch (uplink.Type)
                {
                    case UplinkType.Ethernet:
                        // An Ethernet uplink must name at least one port; the port check below
                        // runs only when it does.
                        if (!uplink.Ethernet.PortID.Any())
                        {
                            listOfErrors.Add(new ValidationError(Severity.Error, $"Ethernet uplink without port ID.",
                                ValidationErrorType.EthernetUplinkMissingPortID));
                        }
                        else
                        {
                            // Each uplink port must match a device uplink slot that allows
                            // Ethernet.
                            List<uint> uplinkPortsIDsNotAllowedForEthernet = uplink.Ethernet.PortID.Where(x => !Uplinks.Any(y =>
                                y.AllowedUplinks.Contains(UplinkType.Ethernet) && y.PortID == x)).ToList();
                            if (uplinkPortsIDsNotAllowedForEthernet.Any())
                            {
                                listOfErrors.Add(new ValidationError(Severity.Error, "Wrong physical port numbers used for ethernet uplink: " + String.Join(" ", uplinkPortsIDsNotAllowedForEthernet) + ".",
                                    ValidationErrorType.InvalidPhysicalPortNumberForEthernetUplink));
                            }
                        }
                        break;
                    case UplinkType.Mirror:
                        // The mirror port must equal the PortID of a slot that allows Mirror.
                        if (!Uplinks.Any(y => y.AllowedUplinks.Contains(UplinkType.Mirror) && y.PortID == uplink.Mirror.PortID))
                        {
                            listOfErrors.Add(new ValidationError(Severity.Error, "Wrong physical port numbers used for mirror: " + String.Join(" ", uplink.Mirror.PortID) + ".",
                                ValidationErrorType.InvalidPhysicalPortNumberForMirror));
                        }
                        break;
                    case UplinkType.USB:
                        // This checks only that the device offers a USB slot at all; how many USB
                        // uplinks there are is checked in ValidateUplinks.
                        if (!Uplinks.Any(y => y.AllowedUplinks.Contains(UplinkType.USB)))
                        {
                            listOfErrors.Add(new ValidationError(Severity.Error, "Missing allowed USB uplink.",
                                ValidationErrorType.MissingAllowedUSBUplink));
                        }
                        break;
                }
            }

            return listOfErrors;
        }

        /// <summary>
        /// Checks each rule on its own for repeated field types, references to uplink IDs or port
        /// IDs not in the configuration, and IPv4 mixed with IPv6.
        /// </summary>
        private static IEnumerable<ValidationError> ValidateFilterConsistency(Vector.Networkinterfaces.ConfigData.Filter.Config filterConfig,
            List<IGrouping<uint, Vector.Networkinterfaces.ConfigData.Uplink.Uplink>> uplinksByID,
            List<NetworkSegmentPortTuple> networkSegmentPortsList)
        {
            List<ValidationError> listOfErrors = new List<ValidationError>();

            if (filterConfig == null)
            {
                return listOfErrors;
            }

            foreach (Rule rule in filterConfig.Rule)
            {
                // One error is raised for each field type that occurs more than once in the same
                // rule, however many times it repeats.
                foreach (var grouping in rule.Fields.GroupBy(x => x.Type).Where(x => x.Count() > 1))
                {
                    listOfErrors.Add(new ValidationError(Severity.Error,
                        $"Duplicated filter field {grouping.Key}.",
                        ValidationErrorType.DuplicateFilterField));
                }

                // An uplink ID is known if any uplink, enabled or not, has that ID.
                foreach (uint uplinkID in rule.UplinkID.Where(x => uplinksByID.All(y => y.Key != x)))
                {
                    listOfErrors.Add(new ValidationError(Severity.Error,
                        $"Uplink ID {uplinkID} is unknown in filter rule.",
                        ValidationErrorType.UnknownUplinkIDInFilter));
                }

                foreach (uint portID in rule.PortID)
                {
                    // When there is no network list, every port ID that the rule names is reported
                    // as unknown.
                    if (networkSegmentPortsList == null || networkSegmentPortsList.All(y => y.Port.PortID != portID))
                    {
                        listOfErrors.Add(new ValidationError(Severity.Error,
                            $"Port number {portID} is unknown in filter rule.",
                            ValidationErrorType.UnknownPortNumberInFilter));
                    }
                }

                // A rule may use IPv4 or IPv6 address fields, but not both.
                if (rule.Fields.Any(x => x.Type == FieldType.Ipv4DstAddr || x.Type == FieldType.Ipv4SrcAddr))
                {
                    if (rule.Fields.Any(x => x.Type == FieldType.Ipv6DstAddr || x.Type == FieldType.Ipv6SrcAddr))
                    {
                        listOfErrors.Add(new ValidationError(Severity.Error,
                            $"IPV4 and IPv6 fields mixed in filter rule.",
                            ValidationErrorType.MixedIPv4AndIPv6));
                    }
                }
            }

            return listOfErrors;
        }

        /// <summary>
        /// Checks that VLAN segments and ports refer to segments and ports defined in the network
        /// config, and that no VLAN ID appears twice in one segment's table.
        /// </summary>
        private static IEnumerable<ValidationError> ValidateVlanConsistency(Vector.Networkinterfaces.ConfigData.Vlan.Config vlanConfig,
            IEnumerable<NetworkSegmentPair> networkSegmentList,
            IReadOnlyCollection<NetworkSegmentPortTuple> networkSegmentPortsList)
        {
            List<ValidationError> listOfErrors = new List<ValidationError>();

            if (vlanConfig == null)
            {
                return listOfErrors;
            }

            foreach (SegmentEntry segm in vlanConfig.Segment)
            {
                // A segment ID that the network config does not define is reported once, and the
                // rest of that entry is skipped, so its ports are not also reported.
                if ((networkSegmentList ?? new List<NetworkSegmentPair>()).All(x => x.Segment.SegmentID != segm.SegmentID))
                {
                    listOfErrors.Add(new ValidationError(Severity.Error, $"VLAN configuration contains undefined segmentID {segm.SegmentID}.", ValidationErrorType.UnknownSegmentIDInVLAN));
                    continue;
                }

                foreach (PortEntry portEntry in segm.Port)
                {
                    // Ports are matched against every network port, not only those of this
                    // segment.
                    if (networkSegmentPortsList.All(x => x.Port.PortID != portEntry.PortID))
                    {
                        listOfErrors.Add(new ValidationError(Severity.Error, $"VLAN configuration contains undefined portId {portEntry.PortID}.", ValidationErrorType.UnknownPortIDInVLAN));
                    }
                }

                // One error is raised for each repeated VLAN ID in the table; two entries with
                // VLAN ID 10 in the same table give one error.
                IEnumerable<IGrouping<uint, TableEntry>> duplicatedEntries = segm.Table.GroupBy(x => x.VlanId).Where(y => y.Count() > 1);
                foreach (var dups in duplicatedEntries)
                {
                    listOfErrors.Add(new ValidationError(Severity.Error, $"Duplicate VLAN entry for VLAN id {dups.Key}.", ValidationErrorType.DuplicateVLANEntry));
                }

                foreach (TableEntry tableEntry in segm.Table)
                {
                    foreach (uint port in tableEntry.PortID)
                    {
                        if (networkSegmentPortsList.All(x => x.Port.PortID != port))
                        {
                            listOfErrors.Add(new ValidationError(Severity.Error, $"VLAN configuration contains undefined portId {port}.", ValidationErrorType.UnknownPortIDInVLAN));
                        }
                    }
                }
            }

            return listOfErrors;
        }

        /// <summary>
        /// Reports each physical port number used both by an enabled Ethernet or mirror uplink and
        /// by a network port; there is one error for each matching pair.
        /// </summary>
        private static IEnumerable<ValidationError> ValidatePortIDUniqueness(IEnumerable<UplinkPortIDPair> ethUplinksAndPorts,
            IEnumerable<UplinkPortIDPair> mirrorUplinksAndPorts,
            IEnumerable<NetworkSegmentPortTuple> networkSegmentPortsList)
        {
            // The join matches uplink port IDs with network port IDs; the query runs only when the
            // caller enumerates the result.
            var allSamePortID = from ethMirrUplink in ethUplinksAndPorts.Union(mirrorUplinksAndPorts)
                join netSegPorts in networkSegmentPortsList on ethMirrUplink.PortID equals netSegPorts.Port.PortID
                select new { ethMirrUplink.PortID, ethMirrUplink, netSegPorts };
            return from d in allSamePortID
                   select new ValidationError(Severity.Error, $@"Physical port number {d.PortID} used for an uplink as well as a port " + d.netSegPorts.Port.Name + "/" + d.netSegPorts.Segment.Name + "/" + d.netSegPorts.Network.Name + ".",
                       ValidationErrorType.IDUsedForPhysicalPortAndUplink);
        }

        /// <summary>
        /// Checks for uplink IDs used more than once, for a physical port shared by several enabled
        /// uplinks, and for more than one USB uplink.
        /// </summary>
        private static IEnumerable<ValidationError> ValidateUplinks(Vector.Networkinterfaces.ConfigData.Uplink.Config hostConfig,
            IEnumerable<IGrouping<uint, Vector.Networkinterfaces.ConfigData.Uplink.Uplink>> uplinksByID,
            IEnumerable<UplinkPortIDPair> ethUplinksAndPorts,
            IEnumerable<UplinkPortIDPair> mirrorUplinksAndPorts)
        {
            List<ValidationError> listOfErrors = new List<ValidationError>();

            if (hostConfig == null)
            {
                return listOfErrors;
            }

            foreach (IGrouping<uint, Vector.Networkinterfaces.ConfigData.Uplink.Uplink> grouping in uplinksByID)
            {
                // Every extra use of an ID falls in the same group, so an ID used three times
                // gives one error.
                if (grouping.Count() > 1)
                {
                    listOfErrors.Add(new ValidationError(Severity.Error, $"Uplink ID used more than once {grouping.Key}.", ValidationErrorType.DuplicateUplinkID));
                }
            }

            // Ethernet and mirror port pairs are pooled, so an Ethernet uplink and a mirror on the
            // same port clash as well.
            IEnumerable<IGrouping<uint, UplinkPortIDPair>> phys = from x in ethUplinksAndPorts.Union(mirrorUplinksAndPorts)
                group x by x.PortID
                into y
                where y.Count() > 1
                select y;

            foreach (var p in phys)
            {
                listOfErrors.Add(new ValidationError(Severity.Error, $"Physical port number {p.Key} used for more than one uplink.", ValidationErrorType.DuplicatePhysicalPortNumberForUplink));
            }

            // All USB uplinks count here, including disabled ones, unlike the port checks above,
            // which look only at enabled uplinks.
            if (hostConfig.Uplink.Count(x => x.Type == UplinkType.USB) > 1)
            {
                listOfErrors.Add(new ValidationError(Severity.Error, "More than one USB uplink.", ValidationErrorType.MultipleUSBUplinks));
            }

            return listOfErrors;
        }

        /// <summary>
        /// Reports repeated network names, segment IDs and port IDs. For each kind only the first
        /// clash found is reported, naming its first two users.
        /// </summary>
        private static IEnumerable<ValidationError> ValidateNetwork(Vector.Networkinterfaces.ConfigData.Net.Config networkConfig,
            IEnumerable<NetworkSegmentPair> networkSegmentList,
            IEnumerable<NetworkSegmentPortTuple> networkSegmentPortsList)
        {
            List<ValidationError> listOfErrors = new List<ValidationError>();

            if (networkConfig == null)
            {
                return listOfErrors;
            }

            // Network names are compared exactly as strings, with case mattering.
            IGrouping<string, Network> duplicatedNetworks = networkConfig.Network.GroupBy(x => x.Name).FirstOrDefault(x => x.Count() > 1);
            if (duplicatedNetworks != null)
            {
                listOfErrors.Add(new ValidationError(Severity.Error, "Network name '" + duplicatedNetworks.Key + "' used more than once.", ValidationErrorType.DuplicateNetworkName));
            }

            IGrouping<uint, NetworkSegmentPair> duplicatedSegmentIds =
                networkSegmentList.GroupBy(y => y.Segment.SegmentID).FirstOrDefault(y => y.Count() > 1);
            if (duplicatedSegmentIds != null)
            {
                NetworkSegmentPair first = duplicatedSegmentIds.First();
                NetworkSegmentPair second = duplicatedSegmentIds.ElementAt(1);
                listOfErrors.Add(new ValidationError(Severity.Error,
                    $"Segment ID {duplicatedSegmentIds.Key} used for {first.Network.Name}/{first.Segment.Name} and {second.Network.Name}/{second.Segment.Name}",
                    ValidationErrorType.DuplicateSegmentID));
            }

            // Port IDs must be unique across the whole device, not only within one segment.
            IGrouping<uint, NetworkSegmentPortTuple> duplicatedPortIds = networkSegmentPortsList.GroupBy(y => y.Port.PortID).FirstOrDefault(y => y.Count() > 1);
            if (duplicatedPortIds != null)
            {
                NetworkSegmentPortTuple first = duplicatedPortIds.First();
                NetworkSegmentPortTuple second = duplicatedPortIds.ElementAt(1);
                listOfErrors.Add(new ValidationError(Severity.Error, $"Port ID  {duplicatedPortIds.Key} used for {first.Network.Name}/{first.Segment.Name}/{first.Port.Name}"
                                                                   + " and "
                                                                   + $"{second.Network.Name}/{second.Segment.Name}/{second.Port.Name}", ValidationErrorType.DuplicatePortID));
            }

            return listOfErrors;
        }

        /// <summary>
        /// Checks the Ethernet phy entries, so devConfig.Ethernet must be non-null; each phy port
        /// must be used once and must match exactly one channel of this variant.
        /// </summary>
        private IEnumerable<ValidationError> ValidatePhys(Vector.Networkinterfaces.ConfigData.Device.Config devConfig)
        {
            List<ValidationError> listOfErrors = new List<ValidationError>();

            // Phys are grouped by port number, so each port number is checked once however many
            // phys use it.
            IEnumerable<IGrouping<uint, Phy>> phys = from x in devConfig.Ethernet.Phy
                group x by x.PortID;


            foreach (IGrouping<uint, Phy> phy in phys)
            {
                if (phy.Count() > 1)
                {
                    listOfErrors.Add(new ValidationError(Severity.Error, $"Zero based physical port number {phy.Key} used more than once.", ValidationErrorType.DuplicatePhysicalPortNumber));
                }

                // Zero matching channels and more than one matching channel both raise the same
                // unknown-port error.
                if (Channels.Count(x => x.PortID == phy.Key) != 1)
                {
                    listOfErrors.Add(new ValidationError(Severity.Error, $"Unexpected physical port Number {phy.Key}.", ValidationErrorType.UnknownPhysicalPortNumber));
                }
            }

            return listOfErrors;
        }
    }
}
