/*
 * Drives the plug-in service from the command line. With no arguments it prints each supported
 * type name with its number. Otherwise the first argument picks a type, later type:value arguments
 * pick a variant, and the variant's channels and uplinks are printed. A config is then read from
 * the first argument ending in .json, or the variant's default config is used, and every
 * validation error is printed. The exit code is 1 only when the type or the variant is not found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Vector.HardwareConfigurator.Plugins.Util;
using Config = Vector.Networkinterfaces.ConfigData.Device.Config;

namespace Vector.HardwareConfigurator.Plugins.Example
{
    /// <summary>
    /// Stands in for the host program that loads the plug-in: lists the hardware types, or shows
    /// one variant and validates a device config against it.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            PluginAPIService service = new PluginAPIService();

            if (args.Length == 0)
            {
                foreach (string name in service.GetSupportedHWType())
                {
                    Console.WriteLine($"{name} {service.GetHWType(name).HWType}");
                }
                return 0;
            }

            // As the tests show, GetHWType takes a name or a decimal number string such as "89",
            // and gives null for an unknown type.
            IHWType hwType = service.GetHWType(args[0]);
            if (hwType == null)
            {
                Console.Error.WriteLine($"Unknown hardware type '{args[0]}'.");
                return 1;
            }

            // Each argument of the form type:value is one transceiver the device reports.
            List<Tuple<uint, uint>> transceivers = new List<Tuple<uint, uint>>();
            // An argument that does not split into exactly two parts, such as a plain .json path,
            // is skipped. A pair whose halves are not both uint is dropped without a message, so
            // "774:9" gives (774, 9) and "774:x" gives nothing.
            foreach (string[] parts in args.Skip(1).Select(a => a.Split(':')).Where(p => p.Length == 2))
            {
                if (uint.TryParse(parts[0], out uint type) && uint.TryParse(parts[1], out uint value))
                {
                    transceivers.Add(Tuple.Create(type, value));
                }
            }

            // With transceivers the service's matching decides. Null means no variant fits, as for
            // VN5240 with only three transceivers in the tests.
            IHWVariant variant = transceivers.Any() ? service.GetHWVariant(hwType.HWName, transceivers) : hwType.Variants.First();
            if (variant == null)
            {
                Console.Error.WriteLine($"No {hwType.HWName} variant matches the given transceivers.");
                return 1;
            }

            foreach (IChannel channel in variant.Channels)
            {
                // Speeds are merged over all PHYs of the channel, and repeats are removed.
                Console.WriteLine($"Channel {channel.PortID} {channel.Name} assignable={channel.AssignableToNetwork} speeds={String.Join(",", channel.PHYs.SelectMany(p => p.Speeds).Distinct())}");
            }

            foreach (IUplink uplink in variant.Uplinks)
            {
                // PortID is nullable here, and "-" marks an uplink without one.
                Console.WriteLine($"Uplink {uplink.PortID?.ToString() ?? "-"} allowed={String.Join(",", uplink.AllowedUplinks)}");
            }

            string configFile = args.Skip(1).FirstOrDefault(a => a.EndsWith(".json"));
            Config config = configFile != null ? Config.Parser.ParseJson(File.ReadAllText(configFile)) : variant.DefaultConfig;
            // The list is materialized so the errors are enumerated once and then reused for the
            // Any check.
            List<ValidationError> errors = variant.Validate(config).ToList();
            foreach (ValidationError error in errors)
            {
                Console.WriteLine($"{error.GetSeverity()} {error.GetValidationErrorType()}: {error.GetErrorText()}");
            }

            if (!errors.Any())
            {
                Console.WriteLine("No validation errors.");
            }
            // Validation errors do not change the exit code.
            return 0;
        }
    }
}
