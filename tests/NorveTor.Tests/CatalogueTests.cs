using App;
using NorveTor.Public;
using Xunit;

namespace NorveTor.Tests
{
    /// <summary>
    /// DeviceRepository's brand and flue searches on a small catalogue, in place of any other: one
    /// brand whose insulated flue takes wood in 150 and 130 mm, stored as the data package stores it.
    /// </summary>
    [Collection("app")]
    public class CatalogueTests
    {
        public CatalogueTests(LocalDatabase database)
        {
            DeviceRepository.RecreateTablesAsync().Wait();
            DeviceRepository.InsertAllItems(new[] { new Marque { Id = "2", Nom = "Conduits Test", Type = "2" } }).Wait();
            DeviceRepository.InsertAllItems(new[] { new Conduit { Id = "203", IdMarque = "2", Modele = "Isolé DP", Type = (int)Conduit.TypeConduit.Isole, Forme = (int)Conduit.FormeConduit.CIRCULAIRE } }).Wait();
            DeviceRepository.InsertAllItems(new[] { new Caracteristique { Id = "404", IdProduit = "203", Di = "150" }, new Caracteristique { Id = "405", IdProduit = "203", Di = "130" } }).Wait();
            DeviceRepository.InsertAllItems(new[] { new Designation { Id = "503", IdProduit = "203", ClasseCondens = "D", EvacCombustible = "BOIS" } }).Wait();
        }

        [Fact]
        public void TheBrandSearchKeepsTheBrandsOfFluesForThatFuelAndDiameter()
        {
            Assert.Equal("2", Assert.Single(DeviceRepository.SearchBrandsByTypeThree(FieldFlags.Write).Result).Id);
            Assert.Single(DeviceRepository.QueryBrands("BOIS", new[] { Conduit.TypeConduit.Isole }, null, "150").Result);
            Assert.Empty(DeviceRepository.QueryBrands("BOIS", new[] { Conduit.TypeConduit.Isole }, null, "180").Result);
            Assert.Empty(DeviceRepository.SearchBrandsByTypeThree(FieldFlags.Read).Result);
        }

        [Fact]
        public void TheFlueSearchKeepsTheFluesOfThatFuelDiameterAndBrand()
        {
            Assert.Equal("203", Assert.Single(DeviceRepository.SearchConduitsByTypeThree(FieldFlags.Write, "150").Result).Id);
            Assert.Single(DeviceRepository.QueryConduits("BOIS", "130", null, null, "2").Result);
            Assert.Empty(DeviceRepository.QueryConduits("BOIS", "130", null, null, "3").Result);
            Assert.Empty(DeviceRepository.SearchConduitsByTypeThree(FieldFlags.Read, "150").Result);
        }

        [Fact]
        public void AFluesFeaturesAreItsDiameters()
        {
            Assert.Equal(new[] { "130", "150" }, DeviceRepository.GetFeatureNames("203").Select(n => n.Trim()).OrderBy(n => n));
        }
    }
}
