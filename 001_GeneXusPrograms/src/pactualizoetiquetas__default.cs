using System;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs {
   /// <summary>
   /// Cursors of pactualizoetiquetas, by the number it executes them with: 0-11 the captions of
   /// the employee amounts Importe 1..12 (fields 201..212); 12 the attributes (FunAtrib), highest
   /// id first; 13-15 read, update and insert an attribute's value field (800 + FunAId); 16-18
   /// the same for its description field (1800 + FunAId); 19-26 read and rename the four
   /// supervision fields 601..604; 27 and 28 the highest order among the fixed employee (group 1)
   /// and position (group 2) fields, below the attribute fields.
   /// </summary>
   public class pactualizoetiquetas__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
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
         ,new ForEachCursor(def[12])
         ,new ForEachCursor(def[13])
         ,new UpdateCursor(def[14])
         ,new UpdateCursor(def[15])
         ,new ForEachCursor(def[16])
         ,new UpdateCursor(def[17])
         ,new UpdateCursor(def[18])
         ,new ForEachCursor(def[19])
         ,new UpdateCursor(def[20])
         ,new ForEachCursor(def[21])
         ,new UpdateCursor(def[22])
         ,new ForEachCursor(def[23])
         ,new UpdateCursor(def[24])
         ,new ForEachCursor(def[25])
         ,new UpdateCursor(def[26])
         ,new ForEachCursor(def[27])
         ,new ForEachCursor(def[28])
       };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP002F2;
            prmP002F2 = new Object[] {
            new ParDef("@CamDes",GXType.NChar,50,0)
            } ;
            Object[] prmP002F14;
            prmP002F14 = new Object[] {
            } ;
            Object[] prmP002F21;
            prmP002F21 = new Object[] {
            new ParDef("@AV23CamId",GXType.Int16,4,0)
            } ;
            Object[] prmP002F22;
            prmP002F22 = new Object[] {
            new ParDef("@CamDes",GXType.NChar,50,0) ,
            new ParDef("@CamGrupo",GXType.Int16,2,0) ,
            new ParDef("@CamOrden",GXType.Int16,3,0) ,
            new ParDef("@CamTabla",GXType.NChar,200,0) ,
            new ParDef("@CamTipo",GXType.NChar,1,0) ,
            new ParDef("@CamPLEdici",GXType.NChar,20,0) ,
            new ParDef("@CamSumar",GXType.NChar,1,0) ,
            new ParDef("@CamAtribut",GXType.Text,500,0) ,
            new ParDef("@CamText",GXType.NChar,250,0) ,
            new ParDef("@CamId",GXType.Int16,4,0)
            } ;
            Object[] prmP002F23;
            prmP002F23 = new Object[] {
            new ParDef("@CamId",GXType.Int16,4,0)
            } ;
            Object[] prmP002F26;
            prmP002F26 = new Object[] {
            new ParDef("@CamGrupo",GXType.Int16,2,0) ,
            new ParDef("@CamOrden",GXType.Int16,3,0) ,
            new ParDef("@CamTabla",GXType.NChar,200,0) ,
            new ParDef("@CamDes",GXType.NChar,50,0) ,
            new ParDef("@CamTipo",GXType.NChar,1,0) ,
            new ParDef("@CamPLEdici",GXType.NChar,20,0) ,
            new ParDef("@CamSumar",GXType.NChar,1,0) ,
            new ParDef("@CamAtribut",GXType.Text,500,0) ,
            new ParDef("@CamId",GXType.Int16,4,0)
            } ;
            Object[] prmP002F30;
            prmP002F30 = new Object[] {
            new ParDef("@CamDes",GXType.NChar,50,0) ,
            new ParDef("@CamId",GXType.Int16,4,0)
            } ;
            def= new CursorDef[] {
                new CursorDef("P002F2", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 201", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
                ,new CursorDef("P002F3", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 202", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
                ,new CursorDef("P002F4", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 203", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
                ,new CursorDef("P002F5", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 204", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
                ,new CursorDef("P002F6", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 205", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
                ,new CursorDef("P002F7", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 206", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
                ,new CursorDef("P002F8", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 207", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
                ,new CursorDef("P002F9", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 208", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
                ,new CursorDef("P002F10", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 209", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
                ,new CursorDef("P002F11", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 210", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
                ,new CursorDef("P002F12", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 211", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
                ,new CursorDef("P002F13", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = 212", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F2)
               ,new CursorDef("P002F14", "SELECT [FunADescri], [FunATabla], [FunAId], [FunATipo], [FunAAyuda], [FunALongit], [FunADecima], [FunACod], [FunAClasif] FROM [FunAtrib] WITH (NOLOCK) ORDER BY [FunAId] DESC ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP002F14,100, GxCacheFrequency.OFF ,false,false )
               ,new CursorDef("P002F21", "SELECT [CamId], [CamDes], [CamGrupo], [CamOrden], [CamTabla], [CamTipo], [CamPLEdici], [CamSumar], [CamAtribut], [CamText] FROM [Campos] WITH (UPDLOCK) WHERE [CamId] = @AV23CamId ORDER BY [CamId] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP002F21,1, GxCacheFrequency.OFF ,false,true )
               ,new CursorDef("P002F22", "UPDATE [Campos] SET [CamDes]=@CamDes, [CamGrupo]=@CamGrupo, [CamOrden]=@CamOrden, [CamTabla]=@CamTabla, [CamTipo]=@CamTipo, [CamPLEdici]=@CamPLEdici, [CamSumar]=@CamSumar, [CamAtribut]=@CamAtribut, [CamText]=@CamText  WHERE [CamId] = @CamId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F22)
               ,new CursorDef("P002F23", "INSERT INTO [Campos]([CamId], [CamDes], [CamGrupo], [CamOrden], [CamTabla], [CamAtribut], [CamSumar], [CamTipo], [CamText], [CamPLEdici]) VALUES(@CamId, '', convert(int, 0), convert(int, 0), '', '', '', '', '', '')", GxErrorMask.GX_NOMASK,prmP002F23)
               ,new CursorDef("P002F25", "SELECT [CamId], [CamGrupo], [CamOrden], [CamTabla], [CamDes], [CamTipo], [CamPLEdici], [CamSumar], [CamAtribut] FROM [Campos] WITH (UPDLOCK) WHERE [CamId] = @AV23CamId ORDER BY [CamId] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP002F21,1, GxCacheFrequency.OFF ,false,true )
               ,new CursorDef("P002F26", "UPDATE [Campos] SET [CamGrupo]=@CamGrupo, [CamOrden]=@CamOrden, [CamTabla]=@CamTabla, [CamDes]=@CamDes, [CamTipo]=@CamTipo, [CamPLEdici]=@CamPLEdici, [CamSumar]=@CamSumar, [CamAtribut]=@CamAtribut  WHERE [CamId] = @CamId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F26)
               ,new CursorDef("P002F27", "INSERT INTO [Campos]([CamId], [CamDes], [CamGrupo], [CamOrden], [CamTabla], [CamAtribut], [CamSumar], [CamTipo], [CamText], [CamPLEdici]) VALUES(@CamId, '', convert(int, 0), convert(int, 0), '', '', '', '', '', '')", GxErrorMask.GX_NOMASK,prmP002F23)
               ,new CursorDef("P002F29", "SELECT TOP 1 [CamId], [CamDes] FROM [Campos] WITH (UPDLOCK) WHERE [CamId] = 601 ORDER BY [CamId] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP002F14,1, GxCacheFrequency.OFF ,false,true )
               ,new CursorDef("P002F30", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = @CamId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F30)
               ,new CursorDef("P002F31", "SELECT TOP 1 [CamId], [CamDes] FROM [Campos] WITH (UPDLOCK) WHERE [CamId] = 602 ORDER BY [CamId] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP002F14,1, GxCacheFrequency.OFF ,false,true )
               ,new CursorDef("P002F32", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = @CamId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F30)
               ,new CursorDef("P002F33", "SELECT TOP 1 [CamId], [CamDes] FROM [Campos] WITH (UPDLOCK) WHERE [CamId] = 603 ORDER BY [CamId] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP002F14,1, GxCacheFrequency.OFF ,false,true )
               ,new CursorDef("P002F34", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = @CamId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F30)
               ,new CursorDef("P002F35", "SELECT TOP 1 [CamId], [CamDes] FROM [Campos] WITH (UPDLOCK) WHERE [CamId] = 604 ORDER BY [CamId] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP002F14,1, GxCacheFrequency.OFF ,false,true )
               ,new CursorDef("P002F36", "UPDATE [Campos] SET [CamDes]=@CamDes  WHERE [CamId] = @CamId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP002F30)
               ,new CursorDef("P002F37", "SELECT TOP 1 [CamGrupo], [CamId], [CamOrden] FROM [Campos] WITH (NOLOCK) WHERE ([CamGrupo] = 1) AND ([CamId] < 801) ORDER BY [CamGrupo] DESC, [CamOrden] DESC ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP002F14,1, GxCacheFrequency.OFF ,false,true )
               ,new CursorDef("P002F38", "SELECT TOP 1 [CamGrupo], [CamId], [CamOrden] FROM [Campos] WITH (NOLOCK) WHERE ([CamGrupo] = 2) AND ([CamId] < 801) ORDER BY [CamGrupo] DESC, [CamOrden] DESC ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP002F14,1, GxCacheFrequency.OFF ,false,true )
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 12 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 50) ;
                  ((string[]) buf[1])[0] = rslt.getString(2, 1) ;
                  ((short[]) buf[2])[0] = rslt.getShort(3) ;
                  ((string[]) buf[3])[0] = rslt.getString(4, 2) ;
                  ((string[]) buf[4])[0] = rslt.getString(5, 100) ;
                  ((short[]) buf[5])[0] = rslt.getShort(6) ;
                  ((short[]) buf[6])[0] = rslt.getShort(7) ;
                  ((string[]) buf[7])[0] = rslt.getString(8, 1) ;
                  ((string[]) buf[8])[0] = rslt.getString(9, 1) ;
                  return;
               case 13 :
                  ((short[]) buf[0])[0] = rslt.getShort(1) ;
                  ((string[]) buf[1])[0] = rslt.getString(2, 50) ;
                  ((short[]) buf[2])[0] = rslt.getShort(3) ;
                  ((short[]) buf[3])[0] = rslt.getShort(4) ;
                  ((string[]) buf[4])[0] = rslt.getString(5, 200) ;
                  ((string[]) buf[5])[0] = rslt.getString(6, 1) ;
                  ((string[]) buf[6])[0] = rslt.getString(7, 20) ;
                  ((string[]) buf[7])[0] = rslt.getString(8, 1) ;
                  ((string[]) buf[8])[0] = rslt.getLongVarchar(9) ;
                  ((string[]) buf[9])[0] = rslt.getString(10, 250) ;
                  return;
               case 16 :
                  ((short[]) buf[0])[0] = rslt.getShort(1) ;
                  ((short[]) buf[1])[0] = rslt.getShort(2) ;
                  ((short[]) buf[2])[0] = rslt.getShort(3) ;
                  ((string[]) buf[3])[0] = rslt.getString(4, 200) ;
                  ((string[]) buf[4])[0] = rslt.getString(5, 50) ;
                  ((string[]) buf[5])[0] = rslt.getString(6, 1) ;
                  ((string[]) buf[6])[0] = rslt.getString(7, 20) ;
                  ((string[]) buf[7])[0] = rslt.getString(8, 1) ;
                  ((string[]) buf[8])[0] = rslt.getLongVarchar(9) ;
                  return;
               case 19 :
               case 21 :
               case 23 :
               case 25 :
                  ((short[]) buf[0])[0] = rslt.getShort(1) ;
                  ((string[]) buf[1])[0] = rslt.getString(2, 50) ;
                  return;
               case 27 :
               case 28 :
                  ((short[]) buf[0])[0] = rslt.getShort(1) ;
                  ((short[]) buf[1])[0] = rslt.getShort(2) ;
                  ((short[]) buf[2])[0] = rslt.getShort(3) ;
                  return;
         }
      }

   }

}
