/*
 * Declares the contracts for hardware plugins. IPluginApiService finds hardware types and variants
 * by number, name or transceiver list. Each type lists its variants, and each variant describes
 * its channels, uplinks and capacity limits, decides whether filter rules and fields may be added,
 * and validates a device Config. Each channel holds PHYs that give their kind, connector and
 * speeds. The enums grade errors and name the kinds of validation problem.
 */
using Config = Vector.Networkinterfaces.ConfigData.Device.Config;
using System;
using System.Collections.Generic;
using Vector.Networkinterfaces.ConfigData.Device;
using Vector.Networkinterfaces.ConfigData.Eth;
using Vector.Networkinterfaces.ConfigData.Filter;

namespace Vector.HardwareConfigurator.Plugins
{
    public interface IChannel
    {
        /// <summary>
        /// Each entry describes one physical layer option for this channel: its kind, its real
        /// connector and the speeds it supports.
        /// </summary>
        List<IPHY> PHYs { get; }
        bool AssignableToNetwork { get; }
        int ConnectorID { get; }
        int PortID { get; }
        String Name { get; }
    }

    /// <summary>
    /// Pairs a readable message with a Severity, so callers can filter or rank errors without
    /// parsing text.
    /// </summary>
    public interface IError
    {
        string GetErrorText();
        Severity GetSeverity();
    }

    public interface IHWType
    {
        string HWName { get; }
        uint HWType { get; }
        System.Drawing.Bitmap HWBitMap { get; }
        List<IHWVariant> Variants { get; }
    }

    public interface IHWVariant
    {
        System.Drawing.Bitmap HWBitMap { get; }
        IHWType HWType { get; }
        bool CanUseRelays { get; }
        List<IChannel> Channels { get; }
        List<IUplink> Uplinks { get; }
        List<int> PortWithoutTwinkle { get; }
        /// <summary>
        /// Every limit below is nullable, so a caller must handle a missing value before comparing
        /// a count against it.
        /// </summary>
        int? NumberOfVirtualPortsPerSegment { get; }
        int? NumberOfVirtualPortsPerDevice { get; }
        int? NumberOfPhysicalPortsPerSegment { get; }
        int? NumberOfPhysicalPortsPerDevice { get; }
        int? NumberOfSegmentsPerDevice { get; }
        int? NumberOfVLANsPerDevice { get; }
        bool SupportsVLAN { get; }
        bool SupportsSwitch { get; }
        bool SupportsLink { get; }

        /// <summary>
        /// Returns true if a new filter rule can be added to the <see cref="Config"/>.
        /// </summary>
        bool MayAddFilterRule(Config devConfig, int portId);

        /// <summary>
        /// Returns true if a field can be added to the given filter rule.
        /// </summary>
        bool MayAddFilterField(Config devConfig, Rule filterRule, Field field);

        /// <summary>
        /// Default <see cref="Config"/> when user wants to instantiate a new
        /// device with this hardware variant.
        /// </summary>
        Config DefaultConfig { get; }

        /// <summary>
        /// Syntactic and semantic validation of the given <paramref name="devConfig"/>.
        /// </summary>
        IEnumerable<Util.ValidationError> Validate(Config devConfig);
    }

    public interface IPHY
    {
        PhyType PhyType { get; }

        Connector ConnectorReal { get; }

        List<Speed> Speeds { get; }

        bool LegacyMode { get; }
    }

    /// <summary>
    /// Has only two members, so any PHY that is not Automotive falls under Other.
    /// </summary>
    public enum PhyType
    {
        Automotive,
        Other
    }

    public interface IPluginApiService
    {
        /// <summary>
        /// Overloads let a caller look up a type by its numeric code or by its name.
        /// </summary>
        IHWType GetHWType(int hwTypeNum);
        IHWType GetHWType(string hwName);
        List<IHWVariant> GetHWVariants(string hwName);
        /// <summary>
        /// Chooses one variant of the named hardware from a list of transceiver pairs, each given
        /// as two uint values.
        /// </summary>
        IHWVariant GetHWVariant(string hwName, List<Tuple<uint, uint>> transceivers);
        IEnumerable<string> GetSupportedHWType();
        IEnumerable<IHWVariant> GetHWVariantType(string hardware);
    }

    /// <summary>
    /// Members get the values 0 to 3 in declaration order, so a test such as severity &gt;= Warning
    /// picks out warnings and errors.
    /// </summary>
    public enum Severity
    { 
        Debug,
        Informational,
        Warning,
        Error
    };

    public interface IUplink
    {
        /// <summary>
        /// Unlike IChannel.PortID, which is always an int, an uplink may have no port ID at all.
        /// </summary>
        int? PortID { get; }
        String PortName { get; }
        List<Vector.Networkinterfaces.ConfigData.Uplink.UplinkType> AllowedUplinks { get; }
    }

    /// <summary>
    /// Groups problems into exceeded limits, duplicates, unknown references, missing uplinks and
    /// conflicting IDs.
    /// </summary>
    public enum ValidationErrorType
    {
        FilterByteCountExceeded,
        PhysicalPortFilterRuleCountExceeded,
        VirtualPortsFilterRuleCountExceeded,
        MissingActiveUSBUplink,
        PhysicalPortCountExceeded,
        NetworkCountExceeded,
        VirtualPortCountExceeded,
        SegmentCountExceeded,
        PhysicalPortCountPerSegmentExceeded,
        VirtualPortCountPerSegmentExceeded,
        EthernetUplinkMissingPortID,
        InvalidPhysicalPortNumberForEthernetUplink,
        InvalidPhysicalPortNumberForMirror,
        MissingAllowedUSBUplink,
        DuplicateFilterField,
        UnknownUplinkIDInFilter,
        UnknownPortNumberInFilter,
        MixedIPv4AndIPv6,
        UnknownSegmentIDInVLAN,
        UnknownPortIDInVLAN,
        DuplicateVLANEntry,
        VLANWithoutPorts,
        IDUsedForPhysicalPortAndUplink,
        DuplicateUplinkID,
        DuplicatePhysicalPortNumberForUplink,
        MultipleUSBUplinks,
        DuplicateNetworkName,
        DuplicateSegmentID,
        DuplicatePortID,
        DuplicatePhysicalPortNumber,
        UnknownPhysicalPortNumber
    }
}
