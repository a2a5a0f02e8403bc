// Replacement for the host's device config data model (stubs/): a device config with its
// sections, read from its JSON form.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Vector.Networkinterfaces.ConfigData.Device
{
    /// <summary>
    /// A whole device config; a section the JSON does not hold stays null.
    /// </summary>
    public class Config
    {
        public Eth.Config Ethernet { get; set; }
        public Net.Config Network { get; set; }
        public Uplink.Config Host { get; set; }
        public Vlan.Config Vlan { get; set; }
        public Filter.Config Filter { get; set; }

        /// <summary>
        /// Reads a config from JSON with lowerCamelCase member names, enum values by name and
        /// bytes as base64.
        /// </summary>
        public static class Parser
        {
            private static readonly JsonSerializerOptions mOptions = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
                Converters = { new JsonStringEnumConverter() }
            };

            public static Config ParseJson(string json)
            {
                return JsonSerializer.Deserialize<Config>(json, mOptions);
            }
        }
    }
}
