/*
 * Stores, as a local SQLite row, a link from a chapter number to a RecordState. The Id is
 * generated by the database and is kept out of JSON.
 */
using SQLite;
using System;
using Newtonsoft.Json;
using App;

namespace NorveTor.Public
{
    public class QuestionList
    {
        private Int32 id;

        /// <summary>
        /// The database assigns this key on insert, and it is never read from or written to JSON.
        /// </summary>
        [PrimaryKey, AutoIncrement, JsonIgnore]
        public Int32 Id{
            get { return this.id; }
            set { this.id = value; }
        }

        private int idChapitre;

        public Int32 IdChapitre
        {
            get { return idChapitre; }
            set { idChapitre = value; }
        }

        private RecordState variableId;

        public RecordState VariableId
        {
            get { return variableId; }
            set { variableId = value; }
        }

        /// <summary>
        /// The whole record is inserted as a new row.
        /// </summary>
        public void save()
        {
            // Here true is passed every time, whereas Reponse.save passes true only when its Id
            // equals ConstantProvider.Get(1).
            SqliteDatabase.Instance.SaveItem(this, true);
        }
    }
}
