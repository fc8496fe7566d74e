// Stand-in for LotusAPI.Data's query builder, over SqlKata.
using SqlKata;
using SqlKata.Compilers;

namespace LotusAPI.Data
{
    /// <summary>
    /// Builds one SELECT for the engine's dialect; ToSql gives the text with its values inlined.
    /// </summary>
    public class QueryEngine
    {
        private readonly Compiler _compiler;
        private readonly Query _query = new Query();

        public QueryEngine(Compiler compiler)
        {
            _compiler = compiler;
        }

        public QueryEngine Select(params string[] columns)
        {
            _query.Select(columns);
            return this;
        }

        public QueryEngine From(string table)
        {
            _query.From(table);
            return this;
        }

        /// <summary>
        /// The condition is taken as SQL text.
        /// </summary>
        public QueryEngine Where(string condition)
        {
            _query.WhereRaw(condition);
            return this;
        }

        public QueryEngine OrderBy(string column, bool ascending)
        {
            if (ascending) _query.OrderBy(column);
            else _query.OrderByDesc(column);
            return this;
        }

        public QueryEngine Limit(int count)
        {
            _query.Limit(count);
            return this;
        }

        public string ToSql() => _compiler.Compile(_query).ToString();
    }
}
