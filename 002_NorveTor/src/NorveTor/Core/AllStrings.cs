namespace NorveTor.Core
{
    /// <summary>
    /// Texts of the entry-mode choice pages (ChooseP_stTypePage, AnswersPageChap5).
    /// </summary>
    public static class AllStrings
    {
        public static string Action_QuestionSuivante = "Question suivante";
        public static string Postpos_ChoixTypeDeMSaisie = "Choix du type de saisie";
        public static string Postpos_Sentence_EntreDeux = "Entre deux";
    }
}
