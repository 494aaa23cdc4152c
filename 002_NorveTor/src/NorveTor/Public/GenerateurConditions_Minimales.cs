/*
 * Holds the minimal-condition block of a Generateur; it matches GenerateurConditions_Nominales
 * field for field, all strings.
 */
namespace NorveTor.Public
{
    public class GenerateurConditions_Minimales
    {
        public string Debit_Fumee;
        public string CO2;
        public string TWN;
        public string FO_AF;
        public string FO_fmf;
        public string PW;

        public GenerateurConditions_Minimales()
        {
        }
    }
}
