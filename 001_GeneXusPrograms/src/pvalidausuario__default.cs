/*
 * Holds the SQL and result mapping for five cursors over the Perfiles and Usuarios tables: three
 * profile reads, a locked user read and an update of the user's block state. getCursors returns
 * them in the order of the def array. getResults uses that same index to copy the current row's
 * columns into the caller's buffers, so the array order, the column lists and the buffer layout
 * must change together.
 */
using System;
using System.Data.SqlClient;
using GeneXus.Application;
using GeneXus.Cryptography;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pvalidausuario__default : DataStoreHelperBase, IDataStoreHelper {
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0])
				,new ForEachCursor(def[1])
				,new ForEachCursor(def[2])
				,new UpdateCursor(def[3])
				,new ForEachCursor(def[4])
			};
		}

		/// <summary>
		/// Static, so the definitions are built on the first getCursors call and shared by every
		/// instance after that.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 // Cursor 2 reads the user with UPDLOCK, which keeps the row locked against other
				 // updates until the transaction ends. Cursor 3 writes UsuBloquea, UsuFecBloq and
				 // UsuContErr by UsuNombre, and its first three parameters are Nullable so NULL
				 // can be stored.
				 def = new CursorDef[] {
					new CursorDef("P000O2", "SELECT [PrfGruLDAP], [PrfJerarqu], [PrfClave] FROM [Perfiles] WITH (NOLOCK) WHERE [PrfGruLDAP] = @AV32GrupoTexto ORDER BY [PrfClave] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,new Object[] {new ParDef("@AV32GrupoTexto",GXType.NChar,100,0)}, 100, GxCacheFrequency.OFF ,false, false )
					,new CursorDef("P000O3", "SELECT [PrfClave], [PrfDatos], [PrfCorrela] FROM [Perfiles] WITH (NOLOCK) WHERE [PrfClave] = @AV19UsuPerfilEnc ORDER BY [PrfClave] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,new Object[] {new ParDef("@AV19UsuPerfilEnc",GXType.NChar,20,0)}, 1, GxCacheFrequency.OFF ,true, true )
					,new CursorDef("P000O4", "SELECT [UsuNombre], [UsuBloquea], [UsuFecBloq], [UsuContErr], [UsuDatos], [UsuContra] FROM [Usuarios] WITH (UPDLOCK) WHERE [UsuNombre] = @AV23UsuNombreEnc ORDER BY [UsuNombre] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,new Object[] {new ParDef("@AV23UsuNombreEnc",GXType.NChar,20,0)}, 1, GxCacheFrequency.OFF ,true, true )
					,new CursorDef("P000O5", "UPDATE [Usuarios] SET [UsuBloquea]=@UsuBloquea, [UsuFecBloq]=@UsuFecBloq, [UsuContErr]=@UsuContErr  WHERE [UsuNombre] = @UsuNombre", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,new Object[] {new ParDef("@UsuBloquea",GXType.Boolean,4,0){Nullable=true}, new ParDef("@UsuFecBloq",GXType.DateTime,8,5){Nullable=true}, new ParDef("@UsuContErr",GXType.Int16,3,0){Nullable=true}, new ParDef("@UsuNombre",GXType.NChar,20,0)})
					,new CursorDef("P000O6", "SELECT [PrfClave], [PrfDatos], [PrfDatosF], [PrfCorrela] FROM [Perfiles] WITH (NOLOCK) WHERE [PrfClave] = @AV19UsuPerfilEnc ORDER BY [PrfClave] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,new Object[] {new ParDef("@AV19UsuPerfilEnc",GXType.NChar,20,0)}, 1, GxCacheFrequency.OFF ,true, true )
				};
			}
		}

		public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
		{
			// Each buffer is an array whose element 0 receives the value, and column numbers start
			// at 1. Cursor 3 is an update and has no case, and any other index leaves the buffers
			// untouched.
			switch ( cursor )
			{
					case 0 :
						((string[]) buf[0])[0] = rslt.getString(1, 100);
						((short[]) buf[1])[0] = rslt.getShort(2);
						((string[]) buf[2])[0] = rslt.getString(3, 20);
						break;
					case 1 :
						((string[]) buf[0])[0] = rslt.getString(1, 20);
						((string[]) buf[1])[0] = rslt.getLongVarchar(2);
						((short[]) buf[2])[0] = rslt.getShort(3);
						break;
					// Each nullable column is followed by its wasNull flag, so buf[2], buf[4],
					// buf[6] and buf[9] tell whether columns 2, 3, 4 and 6 were NULL. UsuDatos is
					// read as a fixed 72-character string.
					case 2 :
						((string[]) buf[0])[0] = rslt.getString(1, 20);
						((bool[]) buf[1])[0] = rslt.getBool(2);
						((bool[]) buf[2])[0] = rslt.wasNull(2);
						((DateTime[]) buf[3])[0] = rslt.getGXDateTime(3);
						((bool[]) buf[4])[0] = rslt.wasNull(3);
						((short[]) buf[5])[0] = rslt.getShort(4);
						((bool[]) buf[6])[0] = rslt.wasNull(4);
						((string[]) buf[7])[0] = rslt.getString(5, 72);
						((string[]) buf[8])[0] = rslt.getVarchar(6);
						((bool[]) buf[9])[0] = rslt.wasNull(6);
						break;
					case 4 :
						((string[]) buf[0])[0] = rslt.getString(1, 20);
						((string[]) buf[1])[0] = rslt.getLongVarchar(2);
						((string[]) buf[2])[0] = rslt.getLongVarchar(3);
						((short[]) buf[3])[0] = rslt.getShort(4);
						break;
			}
		}

	}

}
