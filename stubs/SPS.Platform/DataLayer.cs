// Stand-in for the platform's data engine (update4u.SPS.DataLayer), which cannot be had here.
// A fragment request reads its rows from data/<fragment>.xml (a DataSet with inline schema) in the
// folder named by the appSetting "SPSDataDirectory" (default: data/ beside the program), keeps the
// rows that match Where (DataTable.Select syntax) and sorts them by the given order.
// Schema meta information (class ids among it) comes from data/SchemaMetaInfo.xml in the same folder.
// SimpleLoad answers from a local PostgreSQL database (connection string from the appSetting
// "SPSDataEngineConnection"; schema and rows in data/dataengine.sql): AsqlTranslator turns the
// query language's columns and where-clause into SQL over one flat table per class, and each quoted
// literal into a parameter. SimpleDelete removes rows of the same tables; objects (SPSObject) are
// written to them by their fragments, one row per fragment, with parameters.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using Npgsql;

namespace update4u.SPS.DataLayer
{
    public enum ColumnSelectOption
    {
        SelectOption
    }

    public class FragmentRequestBase
    {
        readonly string _fragment;
        readonly string[] _order;

        public FragmentRequestBase(string fragment, ColumnSelectOption option, string columns, int pageSize, int pageNumber, string[] order)
        {
            _fragment = fragment;
            _order = order ?? new string[0];
        }

        public string Where { get; set; }

        public DataSet DataSet { get; set; }

        internal static string DataDirectory =>
            ConfigurationManager.AppSettings["SPSDataDirectory"] ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        public void Load()
        {
            var sort = string.Join(", ", Enumerable.Range(0, _order.Length / 2).Select(i => _order[2 * i] + " " + _order[2 * i + 1]));
            DataSet = new DataSet();
            DataSet.Tables.Add(Read(_fragment, Where, sort));
        }

        internal static string ConnectionString =>
            ConfigurationManager.AppSettings["SPSDataEngineConnection"] ?? "Host=127.0.0.1;Port=5432;Database=uem;Username=uem;Password=uem";

        public static DataTable SimpleLoad(Guid classId, string columns, string where)
        {
            var className = SPSDataEngineSchemaReader.ClassGetNameFromID(classId);
            var translator = new AsqlTranslator(className);
            var sql = $"SELECT {translator.Translate(columns)} FROM \"{className}\"" + WhereClause(translator, where);
            return Run(sql, translator.Parameters, command =>
            {
                var table = new DataTable(className);
                using (var reader = command.ExecuteReader()) table.Load(reader);
                return table;
            });
        }

        /// <summary>Removes the rows of a class that match the where-clause (all rows when it is empty).</summary>
        public static void SimpleDelete(Guid classId, string where)
        {
            var className = SPSDataEngineSchemaReader.ClassGetNameFromID(classId);
            var translator = new AsqlTranslator(className);
            Run($"DELETE FROM \"{className}\"" + WhereClause(translator, where), translator.Parameters, command => command.ExecuteNonQuery());
        }

        static string WhereClause(AsqlTranslator translator, string where) =>
            string.IsNullOrWhiteSpace(where) ? "" : " WHERE " + translator.Translate(where);

        internal static T Run<T>(string sql, IEnumerable<NpgsqlParameter> parameters, Func<NpgsqlCommand, T> run)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                foreach (var parameter in parameters) command.Parameters.Add(parameter);
                connection.Open();
                return run(command);
            }
        }

        internal static DataTable Read(string name, string where, string sort)
        {
            var source = new DataSet();
            source.ReadXml(Path.Combine(DataDirectory, name + ".xml"), XmlReadMode.ReadSchema);
            var table = source.Tables[0];
            var result = table.Clone();
            foreach (var row in table.Select(where, sort)) result.ImportRow(row);
            return result;
        }
    }

    public static class SPSDataEngineSchemaReader
    {
        static DataRow[] Find(string filter)
        {
            var info = new DataSet();
            info.ReadXml(Path.Combine(FragmentRequestBase.DataDirectory, "SchemaMetaInfo.xml"));
            return info.Tables[0].Select(filter);
        }

        static string Quote(string value) => "'" + value.Replace("'", "''") + "'";

        public static string ClassGetMetaInfo(string className, string key) =>
            Find($"Class = {Quote(className)} AND Key = {Quote(key)}").FirstOrDefault()?["Value"] as string;

        public static Guid ClassGetIDFromName(string className) => new Guid(ClassGetMetaInfo(className, "ID"));

        public static Guid TypeGetIDFromName(string typeName) => new Guid(ClassGetMetaInfo(typeName, "TypeID"));

        internal static string TypeGetNameFromID(Guid typeId) => NameFromID("TypeID", typeId);

        public static string ClassGetNameFromID(Guid classId) => NameFromID("ID", classId);

        static string NameFromID(string key, Guid id) =>
            Find($"Key = {Quote(key)} AND Value = {Quote(id.ToString())}").Single()["Class"] as string;
    }
}

namespace update4u.SPS.DataLayer
{
    // One object of a type: its fragments, one DataTable per class named by it. An object read by
    // ObjectRequest comes from data/<type name>.xml (the rows whose ID is the object's); a created one
    // gets the columns of each class's table in the data engine's database, and Update inserts the
    // fragments added since the last Update into those tables.
    public class SPSObject
    {
        readonly Guid _objectId;
        readonly DataSet _fragments;

        internal SPSObject(Guid objectId, DataSet fragments)
        {
            _objectId = objectId;
            _fragments = fragments;
        }

        /// <summary>The object's fragment of a class; a created object gets it with the object's ID.</summary>
        public DataRow this[string fragment]
        {
            get
            {
                var table = Table(fragment);
                if (table.Rows.Count == 0) AddFragment(fragment, CreateFragment(fragment, _objectId));
                return table.Rows[0];
            }
        }

        /// <summary>A new fragment of a class that holds several per object; AddFragment adds it.</summary>
        public DataRow CreateFragment(string fragment, Guid id)
        {
            var row = Table(fragment).NewRow();
            row["ID"] = id;
            if (row.Table.Columns.Contains("Expression-ObjectID")) row["Expression-ObjectID"] = _objectId;
            return row;
        }

        public void AddFragment(string fragment, DataRow row) => Table(fragment).Rows.Add(row);

        public void Update()
        {
            foreach (DataTable table in _fragments.Tables)
            {
                foreach (var row in table.Rows.Cast<DataRow>().Where(r => r.RowState == DataRowState.Added))
                {
                    var columns = table.Columns.Cast<DataColumn>().Where(c => !row.IsNull(c)).ToList();
                    var parameters = columns.Select((c, i) => new NpgsqlParameter("v" + i, row[c])).ToList();
                    FragmentRequestBase.Run($"INSERT INTO \"{table.TableName}\" ({string.Join(", ", columns.Select(c => "\"" + c.ColumnName + "\""))}) " +
                        $"VALUES ({string.Join(", ", parameters.Select(p => "@" + p.ParameterName))})", parameters, command => command.ExecuteNonQuery());
                }
            }
            _fragments.AcceptChanges();
        }

        DataTable Table(string fragment)
        {
            if (!_fragments.Tables.Contains(fragment))
            {
                _fragments.Tables.Add(FragmentRequestBase.Run($"SELECT * FROM \"{fragment}\" LIMIT 0", new NpgsqlParameter[0], command =>
                {
                    var table = new DataTable(fragment);
                    using (var reader = command.ExecuteReader()) table.Load(reader);
                    return table;
                }));
            }
            return _fragments.Tables[fragment];
        }
    }

    public static class ObjectBroker
    {
        public static SPSObject CreateObject(Guid typeId, Guid objectId) => new SPSObject(objectId, new DataSet());
    }

    public static class ObjectRequest
    {
        public static SPSObject GetSPSObject(Guid typeId, Guid objectId)
        {
            var stored = new DataSet();
            stored.ReadXml(Path.Combine(FragmentRequestBase.DataDirectory, SPSDataEngineSchemaReader.TypeGetNameFromID(typeId) + ".xml"), XmlReadMode.ReadSchema);
            foreach (DataTable table in stored.Tables)
            {
                foreach (var row in table.Rows.Cast<DataRow>().Where(r => !r["ID"].Equals(objectId)).ToList()) table.Rows.Remove(row);
            }
            return stored.Tables.Cast<DataTable>().Any(t => t.Rows.Count > 0) ? new SPSObject(objectId, stored) : null;
        }
    }
}
