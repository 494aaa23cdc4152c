/*
 * Holds one chapter both as a SQLite row and as a JSON object. Id, IdServerDC, IdLocalDC and
 * ASynchroniser are table columns but stay out of JSON. The question and result lists are marked
 * Ignore, so they stay out of the table and travel in JSON instead, with the results flattened to
 * one string. loadFromDatabase fills those lists from the rows keyed by Id. save writes the
 * chapter row first, so a new chapter has its Id before its child rows are rewritten under it.
 */
using System.Collections.Generic;
using System.Linq;
using App;
using NorveTor;
using Newtonsoft.Json;
using SQLite;

namespace NorveTor.Public
{
public class Chapitre
{
    [PrimaryKey]
    [AutoIncrement]
    [JsonIgnore]
    public int Id { set; get; }

    [JsonIgnore]
    public int IdServerDC { set; get; }

    [JsonIgnore]
    public int IdLocalDC { set; get; }

    [JsonProperty(PropertyName = "idChapitre")]
    public int NumChapitre { set; get; }

    [JsonIgnore]
    public bool ASynchroniser { set; get; }

	[Ignore]
	[JsonProperty(PropertyName = "QuestionList")]
	public List<RecordState> QuestionList { get; set; }

	[Ignore]
	[JsonIgnore]
	public List<Resultat> Resultats { get; set; }

	/// <summary>
	/// Reading returns the Contenu of the first result, or an empty string when the list is empty
	/// or that Contenu is null; Resultats must not be null. Writing replaces the whole list with
	/// one result tagged with the current Id, which is still 0 before a first save; save retags it
	/// afterwards.
	/// </summary>
	[Ignore]
	[JsonProperty(PropertyName = "Resultats")]
	public string ResultatString
	{
		get
		{
			return Resultats.FirstOrDefault()?.Contenu ?? "";
		}
		set
		{
			Resultats = new List<Resultat> { new Resultat { Contenu = value, IdChapitre = Id } };
		}
	}
    public Chapitre()
    {
        QuestionList = new List<RecordState>();
        Resultats = new List<Resultat>();
    }
    /// <summary>
    /// Copies only NumChapitre and the question entries, into a new list. Id stays 0, so saving the
    /// copy inserts a new chapter rather than updating the source.
    /// </summary>
    public Chapitre(Chapitre c)
    {
        NumChapitre = c.NumChapitre;
        QuestionList = c.TransformToVariable();
        Resultats = new List<Resultat>();
    }
    private List<RecordState> TransformToVariable()
    {
        List<RecordState> list = new List<RecordState>();
        foreach (var question in QuestionList)
        {
            list.Add(question);

        }
        return list;
    }
	#region database
	/// <summary>
	/// Id must already be set by a save or a load. Both lists are replaced, not merged.
	/// </summary>
	public void loadFromDatabase()
	{
        QuestionList = DatabaseSetup.GetAllQuestionsOfChapitre(this.Id);

        Resultats = DatabaseSetup.GetAllResultatOfChapitre(this.Id);
	}

	/// <summary>
	/// Blocks until the delete task ends; a failure surfaces wrapped in an AggregateException.
	/// </summary>
	public void delete()
    {
        DatabaseSetup.DeleteChapitre(this.Id).Wait();
    }

    public void save(bool toBeSynchronized, bool saveAnswers = true, bool saveResults = true)
    {
        ASynchroniser = toBeSynchronized;

        // Inserted when new (Id 0), updated otherwise; after insertion Id holds the generated key
        // used below.
        bool isNew = Id == 0;
        SqliteDatabase.Instance.SaveItem(this, isNew);
        int idChapitre = Id;

        // Save every new answer
        if (saveAnswers)
        {
            // A stored chapter's rows are replaced, so each answer is stored once. A null list is
            // treated as empty.
            if (!isNew) lock (SqliteDatabase.SyncRoot) SqliteDatabase.Connection.Table<QuestionList>().Delete(q => q.IdChapitre == idChapitre);
            foreach (RecordState item in (IEnumerable<RecordState>)QuestionList ?? (IEnumerable<RecordState>)Enumerable.Empty<RecordState>())
            {
                var questionList = new QuestionList { IdChapitre = Id, VariableId = item };

				questionList.save();
			}
        }

        // Save every new result
        if (saveResults)
        {
            // As with answers, rows are cleared only for a stored chapter. With saveResults false,
            // the stored result rows are left as they were.
            if (!isNew) lock (SqliteDatabase.SyncRoot) SqliteDatabase.Connection.Table<Resultat>().Delete(r => r.IdChapitre == idChapitre);
            foreach (Resultat item2 in (IEnumerable<Resultat>)Resultats ?? (IEnumerable<Resultat>)Enumerable.Empty<Resultat>())
            {
                item2.IdChapitre = Id; ;
                item2.save();
            }
        }
    }
    #endregion
}
}
