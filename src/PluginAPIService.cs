/*
 * Keeps a fixed registry of eight hardware type objects, built once in the constructor, and
 * answers lookups against it by name or numeric type code. Lookups return the type, its variant
 * list, or a variant chosen from transceiver data. Each lookup takes the first match with
 * FirstOrDefault, so an unknown name or code yields null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vector.HardwareConfigurator.Plugins.CommonImplementations;

namespace Vector.HardwareConfigurator.Plugins
{
    public class PluginAPIService : IPluginApiService
    {
        private readonly List<IHWType> mHWTypes;

        public PluginAPIService()
        {
            this.mHWTypes = new List<IHWType>()
            {
                new VN5610(),
                new VN5640(),
                new VN5610A(),
                new VN5430(),
                new VN5620(),
                new VN5650(),
                new VN5240(),
                new VT6306()
            };
        }

        public IHWType GetHWType(string hwName)
        {
            // A string that parses as an unsigned number is treated as a type code, so "89" finds
            // VN5640. Anything else is matched against HWName with case-sensitive equality.
            if (uint.TryParse(hwName, out uint hwType))
            {
                return this.mHWTypes.FirstOrDefault(c => c.HWType.Equals(hwType));
            }
            return this.mHWTypes.FirstOrDefault(c => c.HWName.Equals(hwName));
        }

        public IHWType GetHWType(int hwTypeNum)
        {
            return this.mHWTypes.FirstOrDefault(c => c.HWType.Equals((uint)hwTypeNum));
        }

        public List<IHWVariant> GetHWVariants(string hwName)
        {
            var type = this.mHWTypes.FirstOrDefault(c => c.HWName.Equals(hwName));
            return type?.Variants;
        }

        public IHWVariant GetHWVariant(string hwName, List<Tuple<uint, uint>> transceivers)
        {
            var type = this.mHWTypes.FirstOrDefault(c => c.HWName.Equals(hwName));
            // Only types deriving from CommonHwType can pick a variant; any other IHWType gives
            // null.
            return (type as CommonHwType)?.GetHWVariant(transceivers);
        }

        public IEnumerable<string> GetSupportedHWType()
        {
            return mHWTypes.Select(t => t.HWName);
        }

        public IEnumerable<IHWVariant> GetHWVariantType(string hardware)
        {
            return mHWTypes.FirstOrDefault(x => x.HWName.Equals(hardware))?.Variants;
        }
    }
}
