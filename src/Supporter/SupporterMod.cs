/*
 * Defines a data-only mod that adds the crater map's preview data to the static map registry
 * during prototype registration.
 */
using Mafi.Base;
using Mafi.Base.Terrain.Maps;
using Mafi.Collections.ImmutableCollections;
using Mafi.Core;
using Mafi.Core.Map;
using Mafi.Core.Mods;
using Mafi.Core.Prototypes;

namespace Mafi.Supporter
{

    public sealed class SupporterMod : DataOnlyMod
    {
        public static readonly uint DLC_APP_ID = 0u;

        public override string Name => "Supporter-Edition";
        public override int Version => 0;
        
        public SupporterMod(BaseMod baseMod)
        {
        }

        public override void RegisterPrototypes(ProtoRegistrator registrator)
        {
            registrator.Map.Static.Add(CraterStaticIslandMap.GetPreviewData());
        }

        /// <summary>
        /// Builds a new one-element array, holding a fresh preview instance, on each call.
        /// </summary>
        public static ImmutableArray<StaticIslandMapPreviewData> GetMaps() => ImmutableArray.Create(CraterStaticIslandMap.GetPreviewData());

    }
}
