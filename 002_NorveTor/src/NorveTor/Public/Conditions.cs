/*
 * Holds one set of output values as strings, with a Generateur block and two nested control
 * blocks. Projet_SortiesCarneau, its sections, Projet_SortiesConduit_Vertical,
 * Projet_SortiesGenerateurs_Collection and Respect_Normes all carry arrays of it as repeated
 * Conditions elements. Because every value is text, callers do all parsing and formatting.
 */
namespace NorveTor.Public
{
    public class Conditions
    {
        public string Id_Condition;
        public string Libelle_Condition;
        public Generateur Generateur;
        public string Chute_Temp_Carneau;
        public string PDC_Maxi_Carneau;
        public string PFV_Maxi;
        public string PHV_Maxi;
        public string Debit_Massique;
        public string Temp_Entree;
        public string Temp_Sortie;
        public string Chute_Temp;
        public string Vitesse;
        public string PDC;
        public string PZ_PZe;
        public string PZ_PB;
        public string PZemax_PZmax;
        public string PZOe_PZO;
        public string PZsurpression_PZO;
        public string PZsurpression_PZO_PFV;
        public string tiob_tg;
        public ConditionsControle_Pression Controle_Pression;
        public ConditionsControle_Temperature Controle_Temperature;

        public Conditions()
        {
        }
    }
}
