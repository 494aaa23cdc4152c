/*
 * Holds a chapter's result text, saved to SQLite. Only Contenu is serialised to JSON.
 */
using SQLite;
using System;
using Newtonsoft.Json;
using App;

namespace NorveTor.Public
{
    public class Resultat
    {
        private int idChapitre;

        [JsonIgnore]
        public Int32 IdChapitre
        {
            get { return idChapitre; }
            set { idChapitre = value; }
        }

        /// <summary>
        /// The display order lives in this private field and is reached only through
        /// GetDisplayOrder and SetDisplayOrder.
        /// </summary>
        private int idAccessoire;

        internal int GetDisplayOrder()
        {
            return idAccessoire;
        }

        internal void SetDisplayOrder(int p)
        {
            idAccessoire = p;
        }

        private string _contenu;

        [JsonProperty(PropertyName = "Contenu")]
        public string Contenu
        {
            get { return _contenu; }
            set { _contenu = value; }
        }

        public Resultat() { }

        /// <summary>
        /// The copy keeps the display order and Contenu, but IdChapitre stays 0.
        /// </summary>
        public Resultat(Resultat r)
        {
            this.SetDisplayOrder(r.GetDisplayOrder());
            this.Contenu = r.Contenu;
            return;
        }

        public void save()
        {
            // Like QuestionList.save, this always passes true to SaveItem.
            SqliteDatabase.Instance.SaveItem(this, true);
        }

    }
}
