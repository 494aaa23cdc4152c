/*
 * Holds one generator's output: its id, a nominal and a minimal condition block of identical
 * shape, and computed values, all as strings.
 */
namespace NorveTor.Public
{
    public class Generateur
    {
        public string Id_Generateur;
        public GenerateurConditions_Nominales Conditions_Nominales;
        public GenerateurConditions_Minimales Conditions_Minimales;
        public string Debit_Fumee_Calcule;
        public string Pw;
        public string mW;
        public string mWc;
        public string mWc_mW;

        public Generateur()
        {
        }
    }
}
