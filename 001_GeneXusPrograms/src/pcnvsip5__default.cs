/*
 * Holds the definitions of thirteen fixed UPDATE statements on the SipsCamp table. Each one sets
 * SipsCamTip to 'G' for the rows whose SipsCamTag equals one tag written into its SQL. getCursors
 * builds the shared static definitions on first use and wraps each one in an UpdateCursor, so a
 * data store provider runs statement n by passing cursor index n. None of the statements takes
 * parameters or returns rows, which is why every parameter array is empty and getResults does
 * nothing.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Data;
   using GeneXus.Data.NTier;
   using GeneXus.Data.NTier.ADO;
   using GeneXus.Utils;
   public class pcnvsip5__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Static, so the definitions are built once and shared by every instance. The order of this
      /// array is the cursor index that callers use.
      /// </summary>
      private static CursorDef[] def;

      public ICursor[] getCursors( )
      {
         // Must run before def is read. On later calls the null check makes it do nothing.
         cursorDefinitions();
         // Index 0 runs P00YN2 and index 12 runs P00YN14. This list must keep the same length and
         // order as def, or an index reaches the wrong statement or goes out of range.
         return new Cursor[] {
          new UpdateCursor(def[0])
         ,new UpdateCursor(def[1])
         ,new UpdateCursor(def[2])
         ,new UpdateCursor(def[3])
         ,new UpdateCursor(def[4])
         ,new UpdateCursor(def[5])
         ,new UpdateCursor(def[6])
         ,new UpdateCursor(def[7])
         ,new UpdateCursor(def[8])
         ,new UpdateCursor(def[9])
         ,new UpdateCursor(def[10])
         ,new UpdateCursor(def[11])
         ,new UpdateCursor(def[12])
       };
     }

private void cursorDefinitions( )
{
      // Only the first call, while def is still null, creates the definitions.
      if ( def == null )
      {
         Object[] prmP00YN2;
         // Each parameter array is empty because every statement has its tag written into the SQL
         // text.
         prmP00YN2 = new Object[] {
         };
         Object[] prmP00YN3;
         prmP00YN3 = new Object[] {
         };
         Object[] prmP00YN4;
         prmP00YN4 = new Object[] {
         };
         Object[] prmP00YN5;
         prmP00YN5 = new Object[] {
         };
         Object[] prmP00YN6;
         prmP00YN6 = new Object[] {
         };
         Object[] prmP00YN7;
         prmP00YN7 = new Object[] {
         };
         Object[] prmP00YN8;
         prmP00YN8 = new Object[] {
         };
         Object[] prmP00YN9;
         prmP00YN9 = new Object[] {
         };
         Object[] prmP00YN10;
         prmP00YN10 = new Object[] {
         };
         Object[] prmP00YN11;
         prmP00YN11 = new Object[] {
         };
         Object[] prmP00YN12;
         prmP00YN12 = new Object[] {
         };
         Object[] prmP00YN13;
         prmP00YN13 = new Object[] {
         };
         Object[] prmP00YN14;
         prmP00YN14 = new Object[] {
         };
         // Each entry pairs a cursor name with its SQL text, an error mask and its parameter
         // array. Running one marks every matching SipsCamp row with 'G', and running it again
         // leaves those rows as they are.
         def= new CursorDef[] {
             new CursorDef("P00YN2", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagosfondodecategoria>'", GxErrorMask.GX_NOMASK, prmP00YN2)
            ,new CursorDef("P00YN3", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagosfondodecategoriaeemm>'", GxErrorMask.GX_NOMASK, prmP00YN3)
            ,new CursorDef("P00YN4", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagosporantiguedad>'", GxErrorMask.GX_NOMASK, prmP00YN4)
            ,new CursorDef("P00YN5", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagosporantiguedadeemm>'", GxErrorMask.GX_NOMASK, prmP00YN5)
            ,new CursorDef("P00YN6", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagospresentismo>'", GxErrorMask.GX_NOMASK, prmP00YN6)
            ,new CursorDef("P00YN7", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagospresentismoeemm>'", GxErrorMask.GX_NOMASK, prmP00YN7)
            ,new CursorDef("P00YN8", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagosaccionistacooperativista>'", GxErrorMask.GX_NOMASK, prmP00YN8)
            ,new CursorDef("P00YN9", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagosgastosconsultorio>'", GxErrorMask.GX_NOMASK, prmP00YN9)
            ,new CursorDef("P00YN10", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagosquebrantocaja>'", GxErrorMask.GX_NOMASK, prmP00YN10)
            ,new CursorDef("P00YN11", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagoshogarconstituido>'", GxErrorMask.GX_NOMASK, prmP00YN11)
            ,new CursorDef("P00YN12", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagosgastoslocomocion>'", GxErrorMask.GX_NOMASK, prmP00YN12)
            ,new CursorDef("P00YN13", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagosferiados>'", GxErrorMask.GX_NOMASK, prmP00YN13)
            ,new CursorDef("P00YN14", "UPDATE [SipsCamp] SET [SipsCamTip]='G'  WHERE [SipsCamTag] = '<pagoscomisiones>'", GxErrorMask.GX_NOMASK, prmP00YN14)
         };
      }
}

/// <summary>
/// Empty because these UPDATE cursors produce no result rows to copy into buf.
/// </summary>
public void getResults( int cursor ,
                        IFieldGetter rslt ,
                        Object[] buf )
{
}

}

}
