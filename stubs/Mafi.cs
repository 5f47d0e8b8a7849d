// A plain stand-in for the game's assemblies (the Mafi.* namespaces): only what this mod and its start call.
global using System.Collections.Immutable;
using Mafi.Core.Map;
using Mafi.Core.Products;
using Mafi.Core.Terrain;
using Mafi.Core.Terrain.Generation;
using Mafi.Core.Terrain.Props;

namespace Mafi {
  public readonly record struct Quantity(int Value);
  public readonly record struct Tile3i(int X, int Y, int Z);
  public readonly record struct RelTile1i(int Value);
  public readonly record struct Fix32(int RawValue) {
    public static Fix32 FromRaw(int rawValue) => new(rawValue);
  }
}

// The game's immutable arrays are handed on to System.Collections.Immutable by the global using above.
namespace Mafi.Collections.ImmutableCollections { }

namespace Mafi.Core {
  public static class IdsCore {
    public static class Products {
      public const string VirtualCrudeOil = "VirtualCrudeOil";
      public const string Groundwater = "Groundwater";
    }
  }
}

namespace Mafi.Core.Products {
  public record VirtualResourceProductProto(string Id);
}

namespace Mafi.Core.Prototypes {
  public class ProtosDb {
    private readonly Dictionary<string, object> m_protos = new();

    public void Add(VirtualResourceProductProto proto) => this.m_protos.Add(proto.Id, proto);

    public T GetOrThrow<T>(string id) where T : class {
      return this.m_protos.GetValueOrDefault(id) as T ?? throw new KeyNotFoundException($"No proto '{id}'.");
    }
  }

  public class ProtoRegistrator {
    public readonly MapRegistrator Map = new();
  }

  public class MapRegistrator {
    public readonly List<StaticIslandMapPreviewData> Static = new();
  }
}

namespace Mafi.Core.Terrain {
  public interface IVirtualTerrainResource { }
  public record SimpleVirtualResource(VirtualResourceProductProto Product, Quantity Quantity, Tile3i Position, RelTile1i Radius) : IVirtualTerrainResource;
  public readonly record struct HeightTilesI(int Value);
  public readonly record struct ThicknessTilesF(Fix32 Value);
}

namespace Mafi.Core.Terrain.Trees { }

// Terrain generation is the engine's own: these are plain markers.
namespace Mafi.Core.Terrain.Generation {
  public interface ITerrainPostProcessor { }
  public class SmoothTerrainPostProcessor : ITerrainPostProcessor { }
  public class GrassOnRocksTerrainPostProcessor : ITerrainPostProcessor { }
  public class MixedGrassTerrainPostProcessor : ITerrainPostProcessor { }
  public class ForestFloorTerrainPostProcessor : ITerrainPostProcessor { }
  public class FlowersTerrainPostProcessor : ITerrainPostProcessor { }
  public class ExplicitMapPropsTerrainPostProcessor : ITerrainPostProcessor { }
  public class TerrainTexturedPorpsTerrainPostProcessor : ITerrainPostProcessor { }
}

namespace Mafi.Core.Terrain.Props {
  public record TerrainPropMapData;
}

namespace Mafi.Core.Map {
  public record IslandMapConfig(RelTile1i Size, HeightTilesI Height, ThicknessTilesF Thickness, bool Flag);

  public interface IStaticIslandMap {
    ImmutableArray<IVirtualTerrainResource> VirtualResources { get; }
    ImmutableArray<ITerrainPostProcessor> PostProcessors { get; }
    ImmutableArray<TerrainPropMapData> TerrainProps { get; }
    IslandMapConfig Config { get; }
  }

  public record StaticIslandMapPreviewData(Localization.LocStr Name, Localization.LocStr Description, Func<Prototypes.ProtosDb, IStaticIslandMap> CreateMap);
}

namespace Mafi.Localization {
  public readonly record struct LocStr(string Id, string Text);

  public static class Loc {
    public static LocStr Str(string id, string englishText, string comment) => new(id, englishText);
  }
}

namespace Mafi.Core.Mods {
  public abstract class DataOnlyMod {
    public abstract string Name { get; }
    public abstract int Version { get; }
    public abstract void RegisterPrototypes(Prototypes.ProtoRegistrator registrator);
  }
}

namespace Mafi.Base {
  public class BaseMod { }
}
