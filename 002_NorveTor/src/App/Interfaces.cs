using SQLite;

namespace App
{
    // accès à la base de données locale
    internal interface ISqliteStore
    {
        /// <summary>
        /// Returns an SQLite-net connection for the given file name. Whether the connection is
        /// shared or new on each call, and who disposes it, is up to the implementation.
        /// </summary>
        SQLiteConnection ConnectionFor(string fileName);
        string GetName();
    }

    // textes affichés pour un enregistrement
    internal interface IRecordLabels
    {
        /// <summary>
        /// Each method returns one display text for a record; implementations decide which, if any,
        /// may be empty.
        /// </summary>
        string GetTitle();
        string GetSubtitle();
        string GetCaption();
        string GetFooter();
        string GetTooltip();
    }
}
