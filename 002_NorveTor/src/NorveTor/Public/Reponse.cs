/*
 * Holds one answer, stored in SQLite and exchanged as JSON. The local Id, the two DC ids and the
 * sync and validation flags are all JsonIgnore, so only the answer's content and its question link
 * are serialised. The question link is VariableId, sent as "idQuestion", and order exposes it as
 * an int. save first sets the sync flag and then hands SaveItem a flag derived from Id. delete
 * blocks until the asynchronous row removal has finished.
 */
using SQLite;
using System;
using Newtonsoft.Json;
using App;

namespace NorveTor.Public
{
    public class Reponse
    {
        private Int32 id;

        [PrimaryKey, AutoIncrement, JsonIgnore]
        public Int32 Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// This and IdLocalDC are stored in SQLite but never serialised. Nothing in this class
        /// assigns either of them.
        /// </summary>
        private int _idServerDC;
        [JsonIgnore]
        public int IdServerDC
        {
            get { return _idServerDC; }
            set { _idServerDC = value; }
        }

        private int _idLocalDC;
        [JsonIgnore]
        public int IdLocalDC
        {
            get { return _idLocalDC; }
            set { _idLocalDC = value; }
        }

        private RecordState variableId;

        /// <summary>
        /// The JSON name "idQuestion" ties the answer to its question record, even though the
        /// property is called VariableId.
        /// </summary>
        [JsonProperty(PropertyName = "idQuestion")]
        public RecordState VariableId
        {
            get { return variableId; }
            set { variableId = value; }
        }

        private FieldFlags selectValue;

        [JsonProperty(PropertyName = "SelectValue")]
        public FieldFlags SelectValue
        {
            get { return selectValue; }
            set { selectValue = value; }
        }

        private string field1;

        [JsonProperty(PropertyName = "Field1")]
        public string Field1
        {
            get { return field1; }
            set { field1 = value; }
        }

        private string field2;

        [JsonProperty(PropertyName = "Field2")]
        public string Field2
        {
            get { return field2; }
            set { field2 = value; }
        }

        private string labelPDF;

        [JsonProperty(PropertyName = "Label")]
        public string LabelPDF
        {
            get { return labelPDF; }
            set { labelPDF = value; }
        }

        private string titleShortText;

        [JsonProperty(PropertyName = "Title")]
        public string TitleShortText
        {
            get { return titleShortText; }
            set { titleShortText = value; }
        }

        private string answerShortText;

        [JsonProperty(PropertyName = "Label2")]
        public string AnswerShortText
        {
            get { return answerShortText; }
            set { answerShortText = value; }
        }

        /// <summary>
        /// This starts false and changes only through save's argument or a direct assignment.
        /// </summary>
        private bool aSynchroniser = false;

        [JsonIgnore]
        public bool ASynchroniser
        {
            get { return aSynchroniser; }
            set { aSynchroniser = value; }
        }

        private bool validated = false;

        [JsonIgnore] // Important, n'est jamais envoyé vers le serveur
        public bool Validated
        {
            get { return validated; }
            set { validated = value; }
        }

        /// <summary>
        /// Constructeur sans argument
        /// </summary>
        public Reponse() { }

        /// <summary>
        /// The copy takes the content fields only. Id, IdServerDC, IdLocalDC, ASynchroniser and
        /// Validated stay at their defaults, so the copy starts with Id 0 and no sync or validation
        /// mark.
        /// </summary>
        public Reponse(Reponse r)
        {
            VariableId = r.VariableId;
            SelectValue = r.SelectValue;
            LabelPDF = r.LabelPDF;
            Field1 = r.Field1;
            Field2 = r.Field2;
            TitleShortText = r.TitleShortText;
            AnswerShortText = r.AnswerShortText;
            return;
        }

        /// <summary>
        /// By default a save marks the answer for synchronisation. Passing false stores it without
        /// that mark.
        /// </summary>
        public void save(bool toBeSynchronized = true)
        {
            // Mark the reponse as "to be synchronized" or not
            ASynchroniser = toBeSynchronized;

            // The flag is set before SaveItem so that the stored row carries it. The second
            // argument is true only when Id equals ConstantProvider.Get(1).
            SqliteDatabase.Instance.SaveItem(this, this.Id == ConstantProvider.Get(1));
        }

        /// <summary>
        /// The record the answer belongs to, as the number ProjectReport stores answers by.
        /// </summary>
        [Ignore, JsonIgnore]
        public int order
        {
            // This casts the enum to int. The SQLite Ignore attribute keeps it out of the table.
            get { return (int)VariableId; }
        }

        /// <summary>
        /// Removes the stored row; the dossier's list in memory is left as it is.
        /// </summary>
        public void delete()
        {
            // Wait blocks the caller until the delete task completes. A failure surfaces wrapped
            // in an AggregateException.
            SqliteDatabase.Instance.DeleteAsync(this).Wait();
        }
    }
}
