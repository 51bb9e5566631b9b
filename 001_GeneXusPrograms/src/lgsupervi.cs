/*
 * Holds two procedures and two cursor helpers. lgsupervi writes one (SupFunId, SupFunAId) pair:
 * mode "G" inserts it into Supervi through cursor 0 of lgsupervi__default, mode "E" deletes it
 * from Supervi1 and then Supervi through cursors 1 and 2, and cleanup commits the work. pencriptar
 * converts a string to single-byte characters and back by walking a fixed character table,
 * carrying a table position from one character to the next so each output byte depends on the one
 * before. dltfunidinexsupervis__default defines cursors that scan Supervis under update lock, look
 * up a FunId in Funciona, and delete one Supervis row by key. Each procedure runs either on the
 * caller's thread through execute or on a thread-pool thread through executeSubmit.
 */
namespace GeneXus.Programs {
   using System;
   using System.Data;
   using GeneXus.Data;
   using GeneXus.Data.ADO;
   using GeneXus.Data.NTier;
   using GeneXus.Data.NTier.ADO;
   using GeneXus.Application;
   using GeneXus.Utils;
   using GeneXus.Procedure;
   using GeneXus.XML;
   using GeneXus.Search;
   using GeneXus.Http.Client;
   using System.Threading;
   using GeneXus.Encryption;
   using GeneXus.Reorg;
   /// <summary>
   /// Parameters are kept in fields because executePrivate reads them there, both when execute runs
   /// it directly and when executeSubmit's worker runs it.
   /// </summary>
   public class lgsupervi : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: it builds its own context and loads the data stores, and IsMain
      /// set to true makes cleanup close the connections this instance opened.
      /// </summary>
      public lgsupervi( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Runs inside a caller's context; IsMain false makes cleanup leave the shared connections
      /// open for the caller.
      /// </summary>
      public lgsupervi( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
         dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
         dsMaster = context.GetDataStore("Master");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Parameters are stored before initialize, and initialize must run before executePrivate
      /// because it creates pr_default, which every cursor call goes through.
      /// </summary>
      public void execute( String aP0_modo ,
                           int aP1_SupFunId ,
                           short aP2_SupFunAId )
      {
         this.AV10modo = aP0_modo;
         this.AV9SupFunId = aP1_SupFunId;
         this.AV8SupFunAId = aP2_SupFunAId;
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Works on a fresh instance with its own context, copying only the submit configuration from
      /// this one; the method returns once the work item is queued, so the caller sees neither
      /// Gx_err nor the outcome.
      /// </summary>
      public void executeSubmit( String aP0_modo ,
                                 int aP1_SupFunId ,
                                 short aP2_SupFunAId )
      {
         lgsupervi objlgsupervi;
         objlgsupervi = new lgsupervi();
         objlgsupervi.AV10modo = aP0_modo;
         objlgsupervi.AV9SupFunId = aP1_SupFunId;
         objlgsupervi.AV8SupFunAId = aP2_SupFunAId;
         objlgsupervi.context.SetSubmitInitialConfig(context);
         objlgsupervi.initialize();
         // PropagateCulture wraps the callback so the worker runs with this thread's culture; the
         // new instance is passed as state, so executePrivate runs on it and not on this object.
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),objlgsupervi);
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((lgsupervi)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // The exception is written to the event log before it is rethrown, so a failure on the
            // pool thread leaves a record.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // Mode "G" inserts. A mode other than "G" or "E" touches no table and goes straight to
         // cleanup.
         if ( StringUtil.StrCmp(AV10modo, "G") == 0 )
         {
            // The key goes into the A-prefixed fields, which are the values bound to cursor 0's
            // @SupFunId and @SupFunAId.
            A1835SupFunId = AV9SupFunId;
            A1836SupFunAId = AV8SupFunAId;
            /* Using cursor P00VO2 */
            pr_default.execute(0, new Object[] {A1835SupFunId, A1836SupFunAId});
            pr_default.close(0);
            // Marks Supervi as changed in the Default store's smart cache, so cached query results
            // over that table are treated as outdated.
            dsDefault.SmartCacheProvider.SetUpdated("Supervi") ;
            /* IfNotUpdated trn */
            if ( pr_default.getStatus(0) == 1 )
            {
               context.Gx_err = 1;
               Gx_emsg = context.GetMessage( "GXM_noupdate", "");
            }
            else
            {
               context.Gx_err = 0;
               Gx_emsg = "";
            }
         }
         else
         {
            // Mode "E" deletes from Supervi1 first and then from Supervi, marking each table in
            // the cache. No status is checked, so a pair missing from either table is not reported
            // as an error.
            if ( StringUtil.StrCmp(AV10modo, "E") == 0 )
            {
               /* Using cursor P00VO3 */
               pr_default.execute(1, new Object[] {AV9SupFunId, AV8SupFunAId});
               pr_default.close(1);
               dsDefault.SmartCacheProvider.SetUpdated("Supervi1") ;
               /* Using cursor P00VO4 */
               pr_default.execute(2, new Object[] {AV9SupFunId, AV8SupFunAId});
               pr_default.close(2);
               dsDefault.SmartCacheProvider.SetUpdated("Supervi") ;
            }
         }
         // Every path ends here, so the insert or the two deletes are committed together in
         // cleanup.
         cleanup();
      }

      public override void cleanup( )
      {
         // Commits the work done through pr_default before any connection is closed, so it takes
         // effect whether or not this instance owns the connections.
         context.CommitDataStores( "lgsupervi",pr_default);
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         Gx_emsg = "";
         // Binds the provider to lgsupervi__default. The three empty buffers match the three
         // update cursors, which return no rows, and their positions are the cursor numbers 0 to 2
         // used in executePrivate.
         pr_default = new DataStoreProvider(context, new lgsupervi__default(),
            new Object[][] {
                new Object[] {
               },
               new Object[] {
               },
               new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short AV8SupFunAId ;
      private short A1836SupFunAId ;
      private int AV9SupFunId ;
      private int GX_INS266 ;
      private int A1835SupFunId ;
      private String AV10modo ;
      private String Gx_emsg ;
      private IGxDataStore dsTELLAVIO_SIPS ;
      private IGxDataStore dsTELLAVIO_MASTER ;
      private IGxDataStore dsMaster ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
   }

   /// <summary>
   /// Cursor index 0 inserts into Supervi, 1 deletes from Supervi1 and 2 deletes from Supervi; all
   /// are update cursors, so none has result columns.
   /// </summary>
   public class lgsupervi__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new UpdateCursor(def[0])
         ,new UpdateCursor(def[1])
         ,new UpdateCursor(def[2])
       };
   }

   private void cursorDefinitions()
   {
      // def is static, so the definitions are built on the first call and reused by every later
      // instance.
      if ( def == null )
       {
         Object[] prmP00VO2;
         // Int32 with 9 digits for SupFunId and Int16 with 4 digits for SupFunAId, matching the
         // int and short fields bound in executePrivate; the order follows the @ placeholders.
         prmP00VO2 = new Object[] {
         new ParDef("@SupFunId",GXType.Int32,9,0) ,
         new ParDef("@SupFunAId",GXType.Int16,4,0)
         };
         Object[] prmP00VO3;
         prmP00VO3 = new Object[] {
         new ParDef("@AV9SupFunId",GXType.Int32,9,0) ,
         new ParDef("@AV8SupFunAId",GXType.Int16,4,0)
         };
         Object[] prmP00VO4;
         prmP00VO4 = new Object[] {
         new ParDef("@AV9SupFunId",GXType.Int32,9,0) ,
         new ParDef("@AV8SupFunAId",GXType.Int16,4,0)
         };
         def= new CursorDef[] {
             new CursorDef("P00VO2", "INSERT INTO [Supervi]([SupFunId], [SupFunAId]) VALUES(@SupFunId, @SupFunAId)", GxErrorMask.GX_NOMASK, prmP00VO2)
            ,new CursorDef("P00VO3", "DELETE FROM [Supervi1]  WHERE [SupFunId] = @AV9SupFunId and [SupFunAId] = @AV8SupFunAId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, prmP00VO3)
            ,new CursorDef("P00VO4", "DELETE FROM [Supervi]  WHERE [SupFunId] = @AV9SupFunId and [SupFunAId] = @AV8SupFunAId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, prmP00VO4)
         };
       }
    }

    /// <summary>
    /// Left empty because none of the three cursors returns rows.
    /// </summary>
    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
    }

    void IDataStoreHelper.setParameters( int cursor ,
                                         IFieldSetter stmt ,
                                         Object[] parms )
    {
       base.setParameters( cursor, stmt, parms );
    }
    private static CursorDef[] def;
}

   /// <summary>
   /// Procedure that encodes (funcion "E") or decodes (funcion "D") the first largo characters of
   /// entrada against the table AV18tabla. error comes back "S" when a character cannot be encoded
   /// and "N" otherwise.
   /// </summary>
   public class pencriptar : GXProcedure
   {
      public pencriptar( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      public pencriptar( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// largo, not the length of entrada, bounds the loops. An unknown funcion leaves salida empty
      /// and error "N" and reports only through GX_msglist.
      /// </summary>
      public void execute( String aP0_entrada ,
                           short aP1_largo ,
                           String aP2_funcion ,
                           out String aP3_error ,
                           out String aP4_salida )
      {
         this.AV11entrada = aP0_entrada;
         this.AV16largo = aP1_largo;
         this.AV13funcion = aP2_funcion;
         this.AV12error = "" ;
         this.AV17salida = "" ;
         initialize();
         executePrivate();
         aP3_error=this.AV12error;
         aP4_salida=this.AV17salida;
      }

      /// <summary>
      /// Returns salida as the function value; aP4_salida here is a field that only receives the
      /// out argument.
      /// </summary>
      public String executeUdp( String aP0_entrada ,
                                short aP1_largo ,
                                String aP2_funcion ,
                                out String aP3_error )
      {
         execute(aP0_entrada, aP1_largo, aP2_funcion, out aP3_error, out aP4_salida);
         return AV17salida ;
      }

      public void executeSubmit( String aP0_entrada ,
                                 short aP1_largo ,
                                 String aP2_funcion ,
                                 out String aP3_error ,
                                 out String aP4_salida )
      {
         pencriptar objpencriptar;
         objpencriptar = new pencriptar();
         objpencriptar.AV11entrada = aP0_entrada;
         objpencriptar.AV16largo = aP1_largo;
         objpencriptar.AV13funcion = aP2_funcion;
         objpencriptar.AV12error = "" ;
         objpencriptar.AV17salida = "" ;
         objpencriptar.context.SetSubmitInitialConfig(context);
         objpencriptar.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),objpencriptar);
         aP3_error=this.AV12error;
         aP4_salida=this.AV17salida;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((pencriptar)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // error starts as "N"; only S111 changes it.
         AV12error = "N";
         // The table is rebuilt on every run because initialize clears it. Both routines index it
         // from 1, and neither looks past position 250.
         AV18tabla = "ºª\\1!|2a@3·#4$5%6&7/8(9)0='?¡¿çÇ}qQwWeE€rRtTyYuUiIoO";
         AV18tabla += "pPaAsSdDfFgGhHjJkKlLñÑ´¨{<>zZxXcCvVbBnNmM,;.:-_oiuqw";
         AV18tabla += "DSAkljahfd.,mzx ÓIUQWEÑLKáSD,MZX933483/&)=+*][``¿¡YE";
         AV18tabla += "AEIOUaeioúqwpÉruisjdfñklzxvx URIUPRSAJSÁ((/)/8383893";
         AV18tabla += "@83739ASIURPókljañrujKLJÍLKlk,mvnsjíoéwjioÚ&3 h3h8d\"";
         AV17salida = "";
         if ( StringUtil.StrCmp(AV13funcion, "E") == 0 )
         {
            S111 ();
            // returnInSub, set inside a routine, ends the run after cleanup; S111 sets it when a
            // character is missing from the table.
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
         }
         else
         {
            if ( StringUtil.StrCmp(AV13funcion, "D") == 0 )
            {
               S121 ();
               if ( returnInSub )
               {
                  cleanup();
                  if (true) return;
               }
            }
            else
            {
               GX_msglist.addItem("pEncriptar recibió &funcion incorrecta");
               cleanup();
               if (true) return;
            }
         }
         cleanup();
      }

      /// <summary>
      /// Each output byte is the forward distance, counted from 1, from the position after the
      /// previous match to the current character, wrapping from 250 back to 1. Example: a character
      /// at position 5 gives byte 5 and moves ind to 6; a next one at 9 gives 4; with ind at 248
      /// and the character at 3, the count reaches 3 over 248 to 250, 4 at the wrap and 6 at
      /// position 3.
      /// </summary>
      protected void S111( )
      {
         /* 'CODIFICAR' Routine */
         returnInSub = false;
         AV15ind = 1;
         AV14i = 1;
         while ( AV14i <= AV16largo )
         {
            AV10encontro = "N";
            AV9cuento = 1;
            // Trim turns a blank into an empty string, and table characters are trimmed the same
            // way, so a blank matches the first table position that holds a blank.
            AV19char = StringUtil.Trim( StringUtil.Substring( AV11entrada, AV14i, 1));
            // The first pass scans from the current ind up to 250, and cuento counts every step.
            while ( AV15ind <= 250 && StringUtil.StrCmp(AV10encontro, "N") == 0 )
            {
               if ( StringUtil.StrCmp(AV19char, StringUtil.Trim( StringUtil.Substring( AV18tabla, AV15ind, 1))) == 0 )
               {
                  AV10encontro = "S";
               }
               else
               {
                  AV15ind = (short)(AV15ind+1);
                  AV9cuento = (short)(AV9cuento+1);
               }
            }
            // The second pass restarts at position 1 and keeps counting, which gives the
            // wrap-around distance. A character found in neither pass ends encoding with error
            // "S", and salida keeps the characters already done.
            if ( StringUtil.StrCmp(AV10encontro, "N") == 0 )
            {
               AV15ind = 1;
               while ( AV15ind <= 250 && StringUtil.StrCmp(AV10encontro, "N") == 0 )
               {
                  if ( StringUtil.StrCmp(AV19char, StringUtil.Trim( StringUtil.Substring( AV18tabla, AV15ind, 1))) == 0 )
                  {
                     AV10encontro = "S";
                  }
                  else
                  {
                     AV15ind = (short)(AV15ind+1);
                     AV9cuento = (short)(AV9cuento+1);
                  }
               }
            }
            if ( StringUtil.StrCmp(AV10encontro, "N") == 0 )
            {
               AV12error = "S";
               returnInSub = true;
               if (true) return;
            }
            // Keeps the value within byte range before the cast below; counts above 255 are
            // reduced by 255.
            if ( AV9cuento > 255 )
            {
               AV9cuento = (short)(AV9cuento-255);
            }
            // Code page 1252 maps each byte to exactly one character, so S121 can read the same
            // byte back with GetBytes.
            this.AV8c = System.Text.Encoding.GetEncoding(1252).GetString( new byte[] {(byte)(AV9cuento)});
            AV17salida += AV8c;
            // ind moves one past the match, so the next distance is counted from there; this is
            // why S121 rebuilds positions by summing the bytes.
            AV15ind = (short)(AV15ind+1);
            AV14i = (short)(AV14i+1);
         }
      }

      /// <summary>
      /// A running sum of the byte values, reduced by 250 once it passes 250, gives each table
      /// position. Example: bytes 5 and 4 give positions 5 and 9; with a sum of 247, a byte of 6
      /// gives 253, reduced to 3, which undoes the wrap made in S111.
      /// </summary>
      protected void S121( )
      {
         /* 'DESCODIFICAR' Routine */
         returnInSub = false;
         AV9cuento = 0;
         AV17salida = "";
         AV14i = 1;
         while ( AV14i <= AV16largo )
         {
            AV8c = StringUtil.Substring( AV11entrada, AV14i, 1);
            // An empty substring becomes a blank because GetBytes of an empty string yields no
            // bytes and the [0] index would throw.
            if ( StringUtil.StrCmp(AV8c, "") == 0 )
            {
               AV8c = " ";
            }
            AV15ind = System.Text.Encoding.GetEncoding(1252).GetBytes( AV8c)[0];
            AV9cuento = (short)(AV9cuento+AV15ind);
            // The reduction is applied only once, so a position lands in 1 to 250 only when the
            // previous sum plus the byte is at most 500.
            if ( AV9cuento > 250 )
            {
               AV9cuento = (short)(AV9cuento-250);
            }
            AV17salida += StringUtil.Substring( AV18tabla, AV9cuento, 1);
            AV14i = (short)(AV14i+1);
         }
      }

      /// <summary>
      /// There is no commit here because this procedure uses no data store.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Clears the working strings; executePrivate refills the table before it is used.
      /// </summary>
      public override void initialize( )
      {
         AV12error = "";
         AV17salida = "";
         AV18tabla = "";
         AV10encontro = "";
         AV19char = "";
         AV8c = "";
         context.Gx_err = 0;
      }

      private short AV16largo ;
      private short AV15ind ;
      private short AV14i ;
      private short AV9cuento ;
      private String AV11entrada ;
      private String AV13funcion ;
      private String AV12error ;
      private String AV17salida ;
      private String AV18tabla ;
      private String AV10encontro ;
      private String AV19char ;
      private String AV8c ;
      private bool returnInSub ;
      private String aP3_error ;
      private String aP4_salida ;
   }

   /// <summary>
   /// Cursor 0 reads every Supervis row in key order, cursor 1 checks one FunId in Funciona, and
   /// cursor 2 deletes one Supervis row by FunId and SaGHId.
   /// </summary>
   public class dltfunidinexsupervis__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new UpdateCursor(def[2])
       };
   }

   private void cursorDefinitions()
   {
      if ( def == null )
       {
         Object[] prmP00Y12;
         prmP00Y12 = new Object[] {
         } ;
         Object[] prmP00Y13;
         prmP00Y13 = new Object[] {
         new ParDef("@AV8FunIdSupervis",GXType.Int32,9,0)
         };
         Object[] prmP00Y14;
         // SaGHId is bound as a 10-character NChar, the same width getResults reads back for
         // cursor 0.
         prmP00Y14 = new Object[] {
         new ParDef("@FunId",GXType.Int32,9,0) ,
         new ParDef("@SaGHId",GXType.NChar,10,0)
         };
         // UPDLOCK on the Supervis scan holds the rows it reads for update until commit, so rows
         // passed to cursor 2 are not changed by others in between. NOLOCK on the Funciona lookup
         // reads without taking shared locks.
         def= new CursorDef[] {
             new CursorDef("P00Y12", "SELECT [FunId], [SaGHId] FROM [Supervis] WITH (UPDLOCK) ORDER BY [FunId], [SaGHId] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00Y12,100, GxCacheFrequency.OFF ,true,false )
            ,new CursorDef("P00Y13", "SELECT [FunId] FROM [Funciona] WITH (NOLOCK) WHERE [FunId] = @AV8FunIdSupervis ORDER BY [FunId] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00Y13,1, GxCacheFrequency.OFF ,false,true )
            ,new CursorDef("P00Y14", "DELETE FROM [Supervis]  WHERE [FunId] = @FunId AND [SaGHId] = @SaGHId", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, prmP00Y14)
         };
       }
    }

    /// <summary>
    /// Copies columns into the caller's one-element buffers: cursor 0 fills FunId and a
    /// 10-character SaGHId, cursor 1 fills only FunId, and the delete cursor 2 has no case.
    /// </summary>
    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             case 0 :
                ((int[]) buf[0])[0] = rslt.getInt(1);
                ((String[]) buf[1])[0] = rslt.getString(2, 10);
                break;
             case 1 :
                ((int[]) buf[0])[0] = rslt.getInt(1);
                break;
       }
    }

    void IDataStoreHelper.setParameters( int cursor ,
                                         IFieldSetter stmt ,
                                         Object[] parms )
    {
       base.setParameters( cursor, stmt, parms );
    }
    private static CursorDef[] def;
}

}
