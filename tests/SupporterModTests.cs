/*
 * Checks the supporter mod by registering it into a fresh ProtoRegistrator and asserting that
 * exactly one static map preview comes out, which each test then reads. The tests cover the
 * preview's name and description, GetMaps returning that same preview, and the deposits,
 * post-processors, props and config of a map built with both products. They also cover the error
 * when Groundwater is missing. Comparisons use record value equality, so order and every field
 * matter.
 */
using Mafi;
using Mafi.Base;
using Mafi.Base.Terrain.Maps;
using Mafi.Core;
using Mafi.Core.Map;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Core.Terrain;
using Mafi.Supporter;
using Xunit;

public class SupporterModTests {
  private static readonly VirtualResourceProductProto Oil = new(IdsCore.Products.VirtualCrudeOil);
  private static readonly VirtualResourceProductProto Water = new(IdsCore.Products.Groundwater);

  private static StaticIslandMapPreviewData LoadMod() {
    var registrator = new ProtoRegistrator();
    new SupporterMod(new BaseMod()).RegisterPrototypes(registrator);
    return Assert.Single(registrator.Map.Static);
  }

  /// <summary>
  /// Z is always 0, so the expected deposits match only deposits that the mod places at height 0.
  /// </summary>
  private static SimpleVirtualResource Deposit(VirtualResourceProductProto product, int quantity, int x, int y, int radius) =>
    new(product, new Quantity(quantity), new Tile3i(x, y, 0), new RelTile1i(radius));

  [Fact]
  public void LoadingTheModRegistersTheCrater() {
    var preview = LoadMod();
    Assert.Equal("The Crater", preview.Name.Text);
    Assert.Equal(CraterStaticIslandMap.LocDescription, preview.Description);
  }

  [Fact]
  public void GetMapsListsTheRegisteredMap() {
    Assert.Equal(LoadMod(), Assert.Single(SupporterMod.GetMaps()));
  }

  [Fact]
  public void TheCreatedMapHoldsItsDepositsPostProcessorsAndConfig() {
    var protosDb = new ProtosDb();
    protosDb.Add(Oil);
    protosDb.Add(Water);
    var map = LoadMod().CreateMap(protosDb);
    Assert.Equal(new[] { Deposit(Oil, 55000, 766, 842, 15), Deposit(Water, 12000, 1236, 742, 60), Deposit(Water, 15000, 776, 1162, 60),
      Deposit(Water, 45000, 1196, 1082, 150), Deposit(Oil, 30000, 1446, 772, 10) }, map.VirtualResources);
    // Stripping the shared suffix leaves short names, and the joined string pins down both which
    // post-processors are present and their order.
    Assert.Equal("Smooth GrassOnRocks MixedGrass ForestFloor Flowers ExplicitMapProps TerrainTexturedPorps",
      string.Join(" ", map.PostProcessors.Select(p => p.GetType().Name.Replace("TerrainPostProcessor", ""))));
    Assert.Empty(map.TerrainProps);
    Assert.Equal(new IslandMapConfig(new RelTile1i(50), new HeightTilesI(-5), new ThicknessTilesF(Fix32.FromRaw(-102)), false), map.Config);
  }

  [Fact]
  public void BuildingTheMapWithoutAProductNamesIt() {
    var protosDb = new ProtosDb();
    protosDb.Add(Oil);
    // Only Oil is registered, so building the map must fail on the missing Groundwater product and
    // name it in the message.
    var error = Assert.Throws<KeyNotFoundException>(() => LoadMod().CreateMap(protosDb));
    Assert.Contains(IdsCore.Products.Groundwater, error.Message);
  }
}
