namespace NorveTor.Public
{
    /// <summary>
    /// The brands that make conduits, as DeviceRepository's brand searches read them.
    /// </summary>
    public static class MarqueConduitAssociation
    {
        /// <summary>
        /// Each brand with the diameters of its conduits (C.di), their type and form, and the fuel
        /// of each conduit's designation (P: its flue-gas fuel, which is both its id and its root
        /// code, code_racine). The query ends on the fuel's join, so a filter added with " and"
        /// narrows that join and the others open a where clause. It takes no values: the two that GetBrandsAsync formats in are
        /// left unused.
        /// </summary>
        public const string SqlFormat = "select distinct M.* from (select Marque.*, Marque.Nom as libelle from Marque) M"
            + " inner join (select Conduit.*, Caracteristique.Di as di from Conduit inner join Caracteristique on Caracteristique.IdProduit = Conduit.Id) C on C.IdMarque = M.Id"
            + " left join (select Designation.IdProduit, Designation.EvacCombustible as id, Designation.EvacCombustible as code_racine from Designation) P on P.IdProduit = C.Id";
    }
}
