/*
 * Supplies the SQL statements, parameter lists and row mapping that contraaghash runs through
 * pr_default. Cursors 0 and 1 are row-reading loops over Funciona and FunSegAg, and cursors 2 to 4
 * are the delete, insert and update. getResults copies each fetched row into the caller's
 * one-element buffers. The definitions are built once and kept in a static array.
 */
using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Application;
namespace GeneXus.Programs {
   public class contraaghash__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Static, so every instance shares the one set of definitions built on the first getCursors
      /// call.
      /// </summary>
      private static CursorDef[] def;
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         // Array position is the cursor number passed to pr_default.execute, so reordering these
         // entries would run the wrong statement.
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new UpdateCursor(def[2])
         ,new UpdateCursor(def[3])
         ,new UpdateCursor(def[4]) };
      }

      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP01382;
            prmP01382 = new Object[] {
            };
            // Parameters follow the order of the values passed to execute for each cursor, for
            // example FunId, PwdAgFun, PwdFecha for the insert.
            Object[] prmP01383;
            prmP01383 = new Object[] {
            new ParDef("@FunId",GXType.Int32,9,0)
            };
            Object[] prmP01384;
            prmP01384 = new Object[] {
            new ParDef("@FunId",GXType.Int32,9,0) ,
            new ParDef("@PwdAgFun",GXType.NVarChar,512,0)
            };
            Object[] prmP01385;
            prmP01385 = new Object[] {
            new ParDef("@FunId",GXType.Int32,9,0) ,
            new ParDef("@PwdAgFun",GXType.NVarChar,512,0) ,
            new ParDef("@PwdFecha",GXType.DateTime,8,5)
            };
            // FunPwAgBck is nullable, and the caller passes its null flag just before its value,
            // which is why the update call sends four values for three parameters.
            Object[] prmP01386;
            prmP01386 = new Object[] {
            new ParDef("@FunPwdAg",GXType.NVarChar,512,0) ,
            new ParDef("@FunPwAgBck",GXType.NVarChar,512,0){Nullable=true} ,
            new ParDef("@FunId",GXType.Int32,9,0)
            };
            // Both reads use WITH (UPDLOCK), so the rows they return stay locked for update until
            // the transaction ends; the outer read returns only rows with FunUsaAg = 1.
            def= new CursorDef[] {
                new CursorDef("P01382", "SELECT [FunId], [FunUsaAg], [FunPwdAg], [FunPwAgBck] FROM [Funciona] WITH (UPDLOCK) WHERE [FunUsaAg] = 1 ORDER BY [FunId] ", true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP01382,1, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P01383", "SELECT [FunId], [PwdFecha], [PwdAgFun] FROM [FunSegAg] WITH (UPDLOCK) WHERE [FunId] = @FunId ORDER BY [FunId] ", true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP01383,1, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P01384", "DELETE FROM [FunSegAg]  WHERE [FunId] = @FunId AND [PwdAgFun] = @PwdAgFun", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP01384)
               ,new CursorDef("P01385", "INSERT INTO [FunSegAg]([FunId], [PwdAgFun], [PwdFecha]) VALUES(@FunId, @PwdAgFun, @PwdFecha)", GxErrorMask.GX_NOMASK,prmP01385)
               ,new CursorDef("P01386", "UPDATE [Funciona] SET [FunPwdAg]=@FunPwdAg, [FunPwAgBck]=@FunPwAgBck  WHERE [FunId] = @FunId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP01386)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Column numbers start at 1, and buffer positions follow the arrays in
               // contraaghash.initialize; wasNull(4) records whether FunPwAgBck was NULL.
               case 0 :
                  ((int[]) buf[0])[0] = rslt.getInt(1);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  ((string[]) buf[2])[0] = rslt.getVarchar(3);
                  ((string[]) buf[3])[0] = rslt.getVarchar(4);
                  ((bool[]) buf[4])[0] = rslt.wasNull(4);
                  break;
               case 1 :
                  ((int[]) buf[0])[0] = rslt.getInt(1);
                  ((DateTime[]) buf[1])[0] = rslt.getGXDateTime(2);
                  ((string[]) buf[2])[0] = rslt.getVarchar(3);
                  break;
         }
      }

      void IDataStoreHelper.setParameters( int cursor ,
                                           IFieldSetter stmt ,
                                           Object[] parms )
      {
         // Binding is left entirely to the base class, which works from the ParDef lists.
         base.setParameters( cursor, stmt, parms) ;
      }

      public contraaghash__default()
        : base()
      {
      }

   }

}
