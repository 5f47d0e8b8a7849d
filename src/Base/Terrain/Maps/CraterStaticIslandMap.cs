/*
 * Describes a fixed island map: its localized name and description, five underground resource
 * deposits, a list of terrain post-processors, an empty prop set and the map config. The
 * constructor stores the prototype database first and then builds each immutable collection once.
 * The instance therefore only exposes precomputed data. GetPreviewData pairs the localized strings
 * with a factory, so the full map is created later from whichever ProtosDb the caller supplies.
 */
using Mafi.Collections.ImmutableCollections;
using Mafi.Core;
using Mafi.Core.Map;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Core.Terrain;
using Mafi.Core.Terrain.Generation;
using Mafi.Core.Terrain.Props;
using Mafi.Core.Terrain.Trees;
using Mafi.Localization;

namespace Mafi.Base.Terrain.Maps {
  public partial class CraterStaticIslandMap : IStaticIslandMap {

    /// <summary>
    /// Assigned in the static constructor, which runs before GetPreviewData first reads these
    /// values.
    /// </summary>
    public static readonly LocStr LocName;
    public static readonly LocStr LocDescription;

    private readonly ProtosDb m_protosDb;

    public ImmutableArray<IVirtualTerrainResource> VirtualResources { get; }
    public ImmutableArray<ITerrainPostProcessor> PostProcessors { get; }
    public ImmutableArray<TerrainPropMapData> TerrainProps { get; }
    public IslandMapConfig Config { get; }

    public CraterStaticIslandMap(ProtosDb protosDb) {
      // Must be assigned before createVirtualResources runs, because that method looks up product
      // prototypes through this field.
      this.m_protosDb = protosDb;
      this.VirtualResources = this.createVirtualResources();
      this.PostProcessors = this.createPostProcessors();
      this.TerrainProps = this.getTerrainProps();
      this.Config = this.createMapConfig();
    }

    public static StaticIslandMapPreviewData GetPreviewData() {
      // The lambda defers construction, so no deposits or config are built until a ProtosDb is
      // available.
      return new StaticIslandMapPreviewData(LocName, LocDescription, protosDb => new CraterStaticIslandMap(protosDb));
    }

    private ImmutableArray<IVirtualTerrainResource> createVirtualResources() {
      // Each deposit pairs a product prototype looked up by id with a quantity, a tile position
      // and a tile distance. Two are crude oil and three are groundwater.
      return ImmutableArray.Create<IVirtualTerrainResource>(new IVirtualTerrainResource[] {
        new SimpleVirtualResource(this.m_protosDb.GetOrThrow<VirtualResourceProductProto>(IdsCore.Products.VirtualCrudeOil), new Quantity(55000), new Tile3i(766, 842, 0), new RelTile1i(15)),
        new SimpleVirtualResource(this.m_protosDb.GetOrThrow<VirtualResourceProductProto>(IdsCore.Products.Groundwater), new Quantity(12000), new Tile3i(1236, 742, 0), new RelTile1i(60)),
        new SimpleVirtualResource(this.m_protosDb.GetOrThrow<VirtualResourceProductProto>(IdsCore.Products.Groundwater), new Quantity(15000), new Tile3i(776, 1162, 0), new RelTile1i(60)),
        new SimpleVirtualResource(this.m_protosDb.GetOrThrow<VirtualResourceProductProto>(IdsCore.Products.Groundwater), new Quantity(45000), new Tile3i(1196, 1082, 0), new RelTile1i(150)),
        new SimpleVirtualResource(this.m_protosDb.GetOrThrow<VirtualResourceProductProto>(IdsCore.Products.VirtualCrudeOil), new Quantity(30000), new Tile3i(1446, 772, 0), new RelTile1i(10)) });
    }

    /// <summary>
    /// The array keeps the listed order, with smoothing first and the two prop-related processors
    /// last.
    /// </summary>
    private ImmutableArray<ITerrainPostProcessor> createPostProcessors() {
      return ImmutableArray.Create<ITerrainPostProcessor>(new ITerrainPostProcessor[] { new SmoothTerrainPostProcessor(), new GrassOnRocksTerrainPostProcessor(), new MixedGrassTerrainPostProcessor(), new ForestFloorTerrainPostProcessor(), new FlowersTerrainPostProcessor(),
                                                                                         new ExplicitMapPropsTerrainPostProcessor(), new TerrainTexturedPorpsTerrainPostProcessor() });
    }

    private ImmutableArray<TerrainPropMapData> getTerrainProps() {
      // This map supplies no explicit terrain props of its own.
      return ImmutableArray<TerrainPropMapData>.Empty;
    }

    private IslandMapConfig createMapConfig() {
      // The thickness is built from a raw fixed-point value rather than a converted number.
      return new IslandMapConfig(new RelTile1i(50), new HeightTilesI(-5), new ThicknessTilesF(Fix32.FromRaw(-102)), false);
    }

    /// <summary>
    /// Registers both strings under their keys, with the English text as the default.
    /// </summary>
    static CraterStaticIslandMap() {
      LocName = Loc.Str("CraterStaticIslandMap__name", "The Crater", "Map name");
      LocDescription = Loc.Str("CraterStaticIslandMap__desc", "There are rumors that this crater was not formed naturally, but it is a long abandoned uranium mine. While the uranium is gone, there are still many valuable resources left exposed. You will need to be extremely careful to not breach the outer perimeter otherwise the ocean will flood the entire crater!", "Map description");
    }
  }
}
