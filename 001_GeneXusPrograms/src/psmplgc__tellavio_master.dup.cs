namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data;
   using GeneXus.Data.NTier;
   using GeneXus.Data.NTier.ADO;
   using GeneXus.Procedure;
   using GeneXus.Utils;
   using System.Threading;
   /// <summary>
   /// Cursors for SMPARAME: 0 selects the target row, 1 updates its value, 2 inserts a new row.
   /// </summary>
   public class psmplgc__tellavio_master : DataStoreHelperBase, IDataStoreHelper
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

     private static CursorDef[] def;
     private void cursorDefinitions( )
     {
        if ( def == null )
        {
           Object[] prmP010P2;
           // NChar sizes match fixed-length key columns: company 10, user 5, table 15, parameter
           // 30; longer arguments do not fit these columns.
           prmP010P2 = new Object[] {
           new ParDef("@SMPEmpresa",GXType.NChar,10,0) ,
           new ParDef("@SMPUsuario",GXType.NChar,5,0) ,
           new ParDef("@SMPTabla",GXType.NChar,15,0) ,
           new ParDef("@SMPParametro",GXType.NChar,30,0) ,
           new ParDef("@SMPIndice",GXType.Int32,6,0)
           };
           Object[] prmP010P3;
           prmP010P3 = new Object[] {
           new ParDef("@SMPValor",GXType.NVarChar,99999,0){Nullable=true} ,
           new ParDef("@SMPEmpresa",GXType.NChar,10,0) ,
           new ParDef("@SMPUsuario",GXType.NChar,5,0) ,
           new ParDef("@SMPTabla",GXType.NChar,15,0) ,
           new ParDef("@SMPParametro",GXType.NChar,30,0) ,
           new ParDef("@SMPIndice",GXType.Int32,6,0)
           };
           Object[] prmP010P4;
           prmP010P4 = new Object[] {
           new ParDef("@SMPEmpresa",GXType.NChar,10,0) ,
           new ParDef("@SMPUsuario",GXType.NChar,5,0) ,
           new ParDef("@SMPTabla",GXType.NChar,15,0) ,
           new ParDef("@SMPParametro",GXType.NChar,30,0) ,
           new ParDef("@SMPIndice",GXType.Int32,6,0) ,
           new ParDef("@SMPValor",GXType.NVarChar,99999,0){Nullable=true}
           };
           // A 'P' in SMPForaneas makes company part of the key, a 'U' makes user part of it;
           // without the letter the row matches any company or user given.
           def= new CursorDef[] {
               new CursorDef("P010P2", "SELECT TOP 1 [SMPIndice], [SMPParamet], [SMPTabla], [SMPUsuario], [SMPEmpresa], [SMPValor] FROM [SMPARAME] WITH (UPDLOCK) WHERE ([SMPEmpresa] = @SMPEmpresa or CHARINDEX('P', [SMPForaneas]) = 0) AND ([SMPUsuario] = @SMPUsuario or CHARINDEX('U', [SMPForaneas]) = 0) AND ([SMPTabla] = @SMPTabla) AND ([SMPParamet] = @SMPParametro) AND ([SMPIndice] = @SMPIndice) ORDER BY [SMPEmpresa], [SMPUsuario], [SMPTabla], [SMPParamet], [SMPIndice] ",true, GxErrorMask.GX_NOMASK, false, this,prmP010P2,1, GxCacheFrequency.OFF ,true,true )
              ,new CursorDef("P010P3", "UPDATE [SMPARAME] SET [SMPValor]=@SMPValor  WHERE [SMPEmpresa] = @SMPEmpresa AND [SMPUsuario] = @SMPUsuario AND [SMPTabla] = @SMPTabla AND [SMPParamet] = @SMPParametro AND [SMPIndice] = @SMPIndice", GxErrorMask.GX_NOMASK,prmP010P3)
              ,new CursorDef("P010P4", "INSERT INTO [SMPARAME] ([SMPEmpresa], [SMPUsuario], [SMPTabla], [SMPParamet], [SMPIndice], [SMPValor]) VALUES (@SMPEmpresa, @SMPUsuario, @SMPTabla, @SMPParametro, @SMPIndice, @SMPValor)", GxErrorMask.GX_NOMASK,prmP010P4)
           };
        }
     }

     public void getResults( int cursor ,
                             IFieldGetter rslt ,
                             Object[] buf )
     {
        switch ( cursor )
        {
              // Field order matches the SELECT column list; the long varchar value is read with
              // its null flag kept separately so null and empty stay apart.
              case 0 :
                 ((int[]) buf[0])[0] = rslt.getInt(1) ;
                 ((string[]) buf[1])[0] = rslt.getString(2, 30) ;
                 ((string[]) buf[2])[0] = rslt.getString(3, 15) ;
                 ((string[]) buf[3])[0] = rslt.getString(4, 5) ;
                 ((string[]) buf[4])[0] = rslt.getString(5, 10) ;
                 ((string[]) buf[5])[0] = rslt.getLongVarchar(6) ;
                 ((bool[]) buf[6])[0] = rslt.wasNull(6);
                 break;
        }
     }

  }

}
