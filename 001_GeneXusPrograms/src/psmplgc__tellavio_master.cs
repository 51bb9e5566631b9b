/*
 * Holds the SQL for three cursors on the SMParame table of the TELLAVIO_MASTER store. getCursors
 * returns them as indexes 0 to 2. Cursor 0 reads a row by its five-column key (SMPEmpresa,
 * SMPUsuario, SMPTabla, SMPParamet, SMPIndice) under an update lock. Cursor 1 rewrites SMPValor
 * for that key, and cursor 2 inserts a new row. getResults copies the read's columns into the
 * caller's buffers, and getDataStoreName names the store these cursors belong to.
 */
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using System;
namespace GeneXus.Programs {
	/// <summary>
	/// Cursor definitions for the SMParame table in the TELLAVIO_MASTER store: a locked read by full
	/// key, an update of the value, and an insert.
	/// </summary>
	public class psmplgc__tellavio_master : GeneXus.Data.NTier.DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			 new ForEachCursor(def[0])
			,new UpdateCursor(def[1])
			,new UpdateCursor(def[2])
			};
		}

		/// <summary>
		/// def is static and built only once, the first time getCursors runs, so all instances
		/// share the same definitions.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP010P2;
				 prmP010P2 = new Object[] {
				new ParDef("@AV8SMPEmpresa",GXType.NChar,30,0) ,
				new ParDef("@AV12SMPUsuario",GXType.NChar,30,0) ,
				new ParDef("@AV11SMPTabla",GXType.NChar,30,0) ,
				new ParDef("@AV10SMPParametro",GXType.NChar,30,0) ,
				new ParDef("@AV9SMPIndice",GXType.Number,9,0)
				} ;
				// The parameters follow the order of the SQL text: the new SMPValor comes first,
				// then the five key columns of the WHERE clause. Only SMPValor may be NULL.
				Object[] prmP010P3;
				 prmP010P3 = new Object[] {
				new ParDef("@SMPValor",GXType.NChar,500,0){Nullable=true} ,
				new ParDef("@SMPEmpresa",GXType.NChar,30,0) ,
				new ParDef("@SMPUsuario",GXType.NChar,30,0) ,
				new ParDef("@SMPTabla",GXType.NChar,30,0) ,
				new ParDef("@SMPParamet",GXType.NChar,30,0) ,
				new ParDef("@SMPIndice",GXType.Number,9,0)
				} ;
				// The parameters follow the column list of P010P4, with SMPValor last. SMPBinario
				// has no parameter and gets an empty varbinary value written directly in the SQL.
				Object[] prmP010P4;
				 prmP010P4 = new Object[] {
				new ParDef("@SMPEmpresa",GXType.NChar,30,0) ,
				new ParDef("@SMPUsuario",GXType.NChar,30,0) ,
				new ParDef("@SMPTabla",GXType.NChar,30,0) ,
				new ParDef("@SMPParamet",GXType.NChar,30,0) ,
				new ParDef("@SMPIndice",GXType.Number,9,0) ,
				new ParDef("@SMPValor",GXType.NChar,500,0){Nullable=true}
				} ;
				// The read uses WITH (UPDLOCK), so the row it matches stays locked against other
				// updaters until the transaction ends. A following P010P3 on the same key
				// therefore changes the row as it was read.
				def= new CursorDef[] {
					new CursorDef("P010P2", "SELECT [SMPIndice], [SMPParamet], [SMPTabla], [SMPUsuario], [SMPEmpresa], [SMPValor] FROM [TELLAVIO_MASTER]..[SMParame] WITH (UPDLOCK) WHERE [SMPEmpresa] = @AV8SMPEmpresa and [SMPUsuario] = @AV12SMPUsuario and [SMPTabla] = @AV11SMPTabla and [SMPParamet] = @AV10SMPParametro and [SMPIndice] = @AV9SMPIndice ORDER BY [SMPEmpresa], [SMPUsuario], [SMPTabla], [SMPParamet], [SMPIndice] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP010P2,1, GxCacheFrequency.OFF ,true,true )
					,new CursorDef("P010P3", "UPDATE [TELLAVIO_MASTER]..[SMParame] SET [SMPValor]=@SMPValor  WHERE [SMPEmpresa] = @SMPEmpresa AND [SMPUsuario] = @SMPUsuario AND [SMPTabla] = @SMPTabla AND [SMPParamet] = @SMPParamet AND [SMPIndice] = @SMPIndice", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP010P3)
					,new CursorDef("P010P4", "INSERT INTO [TELLAVIO_MASTER]..[SMParame]([SMPEmpresa], [SMPUsuario], [SMPTabla], [SMPParamet], [SMPIndice], [SMPValor], [SMPBinario]) VALUES(@SMPEmpresa, @SMPUsuario, @SMPTabla, @SMPParamet, @SMPIndice, @SMPValor, CONVERT(varbinary(1), ''))", GxErrorMask.GX_NOMASK,prmP010P4)
				};
			}
		}

		public void getResults( int cursor ,
                                 IFieldGetter rslt ,
                                 Object[] buf )
		{
			switch ( cursor )
			{
							// This case fills buf in SELECT column order, for example SMPIndice
							// from column 1 into buf[0] and SMPValor from column 6 into buf[5].
							// buf[6] records whether SMPValor was NULL, because that column is
							// nullable. Cursors 1 and 2 return no rows and have no case.
							case 0 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					((String[]) buf[1])[0] = rslt.getString(2, 30);
					((String[]) buf[2])[0] = rslt.getString(3, 30);
					((String[]) buf[3])[0] = rslt.getString(4, 30);
					((String[]) buf[4])[0] = rslt.getString(5, 30);
					((String[]) buf[5])[0] = rslt.getString(6, 500);
					((bool[]) buf[6])[0] = rslt.wasNull(6);
					return;
			}
		}

		/// <summary>
		/// The name matches the database prefix used in every SQL statement above.
		/// </summary>
		public override string getDataStoreName( )
		{
			return "TELLAVIO_MASTER";
		}

		void IDataStoreHelper.setParameters(int cursor, IFieldSetter stmt, object[] parms) { base.setParameters(cursor, stmt, parms); }
	}

}
