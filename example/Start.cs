/*
 * Builds a products database with the two virtual resource products and wraps the base mod in the
 * supporter mod. It then lets the mod register its maps and prints the mod's name, version and map
 * count. For each static map it prints the map's text, deposits, post-processor types, prop count
 * and config.
 */
#:project ../Supporter.csproj
// The game's part: fill its prototypes, load the mod, build each static map it registers.
using Mafi.Base;
using Mafi.Core;
using Mafi.Core.Products;
using Mafi.Core.Prototypes;
using Mafi.Supporter;

var protosDb = new ProtosDb();
protosDb.Add(new VirtualResourceProductProto(IdsCore.Products.VirtualCrudeOil));
protosDb.Add(new VirtualResourceProductProto(IdsCore.Products.Groundwater));
var mod = new SupporterMod(new BaseMod());
var registrator = new ProtoRegistrator();
mod.RegisterPrototypes(registrator);
Console.WriteLine($"{mod.Name} v{mod.Version}: {SupporterMod.GetMaps().Length} map(s)");
foreach (var preview in registrator.Map.Static) {
  Console.WriteLine($"{preview.Name.Text}: {preview.Description.Text}");
  // CreateMap looks its products up in protosDb, so both Adds above must run first; without
  // Groundwater the tests show it throws KeyNotFoundException.
  var map = preview.CreateMap(protosDb);
  foreach (var deposit in map.VirtualResources) Console.WriteLine(deposit);
  Console.WriteLine(string.Join(", ", map.PostProcessors.Select(p => p.GetType().Name)));
  Console.WriteLine($"{map.TerrainProps.Length} terrain props; {map.Config}");
}
