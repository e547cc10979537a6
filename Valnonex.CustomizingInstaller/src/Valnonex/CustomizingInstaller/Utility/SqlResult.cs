/*
 * Carries the DataTable result of a SQL call through GenericResult, optionally with the SQL text,
 * and extracts a scalar when the table holds exactly one value. Constructors that take data call
 * AssignSingleResult, while those taking an exception leave SingleResult null.
 */
using System;
using System.Data;

namespace Valnonex.CustomizingInstaller.Utility {

	/// <summary>
	/// A SQL-result piggy-backing the GenericResult.
	/// </summary>
	public class SqlResult : GenericResult<DataTable> {

		public string Sql;

		public object SingleResult;

		//------------------

		public SqlResult( Exception x, string message = null ) :
			base( x, message ) {
		}

		public SqlResult( string sql, Exception x, string message = null ) :
			base( x, message ) {
			Sql = sql;
		}

		//------------------

		public SqlResult( DataTable data, string message = null ) :
			base( data, message ) {
			AssignSingleResult();
		}

		public SqlResult( string sql, DataTable data, string message = null ) :
			base( data, message ) {
			Sql = sql;
			AssignSingleResult();
		}

		public SqlResult( bool ok, DataTable data, string message = null ) :
			base( ok, data, message ) {
			AssignSingleResult();
		}

		public SqlResult( bool ok, string sql, DataTable data, string message = null ) :
			base( ok, data, message ) {
			Sql = sql;
			AssignSingleResult();
		}


		/// <summary>
		/// Only a table with one row and one column sets SingleResult, such as a single COUNT
		/// value. Otherwise SingleResult keeps its prior value.
		/// </summary>
		public void AssignSingleResult() {
			if ( Data != null && Data.Rows.Count == 1 ) {
				var row = Data.Rows[0];
				if ( row.ItemArray.Length == 1 ) SingleResult = row.ItemArray[0];
			}
		}
	}
}
