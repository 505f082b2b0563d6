// Part of the stand-in for the REST server that ClientApi talks to: the in-memory store.
using Entities;
using System.Reflection;

namespace RestServer
{
    /// <summary>
    /// An in-memory table of entities, keyed by their Guid property Id.
    /// </summary>
    public class Table<T> where T : class
    {
        private static readonly PropertyInfo IdProperty = typeof(T).GetProperty("Id");

        /// <summary>
        /// The rows by Id.
        /// </summary>
        public Dictionary<Guid, T> Rows { get; } = new Dictionary<Guid, T>();

        /// <summary>
        /// Returns the Id of a row.
        /// </summary>
        public Guid IdOf(T row)
        {
            return (Guid)IdProperty.GetValue(row);
        }

        /// <summary>
        /// Returns a row; an unknown id fails with code 3.
        /// </summary>
        public T Get(Guid id)
        {
            return Rows.TryGetValue(id, out var row) ? row
                : throw new XimsError(3, 404, $"Unknown {typeof(T).Name} id {id}");
        }

        /// <summary>
        /// Adds a row, keeping the Id the client sent or making one if it is empty.
        /// </summary>
        public T Add(T row)
        {
            if (IdOf(row) == Guid.Empty)
                IdProperty.SetValue(row, Guid.NewGuid());
            return Rows[IdOf(row)] = row;
        }

        /// <summary>
        /// Replaces a known row.
        /// </summary>
        public T Update(T row)
        {
            Get(IdOf(row));
            return Rows[IdOf(row)] = row;
        }

        /// <summary>
        /// Removes a known row and returns it.
        /// </summary>
        public T Remove(Guid id)
        {
            var row = Get(id);
            Rows.Remove(id);
            return row;
        }
    }

    /// <summary>
    /// A failure, answered with the HTTP status and the Xims-ErrorCode and Xims-ErrorMessage headers.
    /// Codes: 1 wrong login or password (401), 2 missing or unknown token (401), 3 unknown id (404),
    /// 4 still has children or processes (409).
    /// </summary>
    public class XimsError : Exception
    {
        public int Code { get; }
        public int Status { get; }

        public XimsError(int code, int status, string message) : base(message)
        {
            Code = code;
            Status = status;
        }
    }

    /// <summary>
    /// The content of seed.json.
    /// </summary>
    public record Seed(List<ActorExt> Actors, List<Folder> Folders, List<Class> Classes, List<ActorGroup> ActorGroups, List<RASIC> Rasic, List<Entities.Action> Actions, List<Language> Languages);
}
