/*
 * Decides whether the database can be used at this software level, needs conversion, or must stop.
 * executePrivate first reads a status text through pparlc and stops if it says a conversion is
 * running. Otherwise it reads the database level through pparlns and compares it with the fixed
 * software level 66 and the 8.2 floor. The result is returned as retN (0, 1 or 2) along with both
 * levels, and the stopping cases also leave a message in GX_msglist. Every branch ends in cleanup.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.Types;
using GeneXus.Data.Access;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.WebControls;
using System.Xml.Serialization;
using System.Web.Services;
namespace GeneXus.Programs {
	public class detconversion : GXProcedure
   {
      /// <summary>
      /// Standalone construction makes its own context and data stores and is marked main, so
      /// cleanup will close the connections.
      /// </summary>
      public detconversion( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Inside a caller's context the instance is not main, so cleanup leaves the shared
      /// connections open.
      /// </summary>
      public detconversion( IGxContext context )
      {
         this.context = context;
		 IsMain = false;
      }

      /// <summary>
      /// Outputs are zeroed first and copied back only after executePrivate returns. retN is 0 when
      /// the two levels are equal, 1 when the database level is at least 8.2 but below 66, and 2
      /// for every stop.
      /// </summary>
      public void execute( out decimal aP0_NivelBase ,
                           out decimal aP1_NivelSoftware ,
                           out short aP2_retN )
      {
         this.AV14NivelBase = 0 ;
         this.AV13NivelSoftware = 0 ;
         this.AV10retN = 0 ;
         initialize();
         executePrivate();
         aP0_NivelBase=this.AV14NivelBase;
         aP1_NivelSoftware=this.AV13NivelSoftware;
         aP2_retN=this.AV10retN;
      }

      /// <summary>
      /// Passes the instance field aP2_retN as the out target and returns the same value from
      /// AV10retN.
      /// </summary>
      public short executeUdp( out decimal aP0_NivelBase ,
                               out decimal aP1_NivelSoftware )
      {
         execute(out aP0_NivelBase, out aP1_NivelSoftware, out aP2_retN);
         return AV10retN ;
      }

      /// <summary>
      /// Runs the check on a new instance on a thread-pool thread. The out values are copied from
      /// this instance right after queuing, so they are not the results of the queued run.
      /// </summary>
      public void executeSubmit( out decimal aP0_NivelBase ,
                                 out decimal aP1_NivelSoftware ,
                                 out short aP2_retN )
      {
         detconversion objdetconversion;
         objdetconversion = new detconversion();
         objdetconversion.AV14NivelBase = 0 ;
         objdetconversion.AV13NivelSoftware = 0 ;
         objdetconversion.AV10retN = 0 ;
         // The new instance takes the caller's submit configuration before initialize clears its
         // text fields.
         objdetconversion.context.SetSubmitInitialConfig(context);
         objdetconversion.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objdetconversion);
         aP0_NivelBase=this.AV14NivelBase;
         aP1_NivelSoftware=this.AV13NivelSoftware;
         aP2_retN=this.AV10retN;
      }

      /// <summary>
      /// Any exception from the background run is logged to the event log under "Design" and then
      /// rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((detconversion)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         AV10retN = 0;
         AV13NivelSoftware = 66;
         GXt_char1 = "VARIOS" ;
         GXt_char2 = "ESTADO" ;
         GXt_int3 = 0;
         // pparlc receives "VARIOS" and "ESTADO" by ref, and the status text comes back in
         // AV11ConvBD.
         new pparlc(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV11ConvBD) ;
         if ( StringUtil.StrCmp(AV11ConvBD, "Convirtiendo") == 0 )
         {
            GX_msglist.addItem("Hay otro usuario convirtiendo o se interrumpió el proceso de conversión en GENTE. En el primer caso, espere hasta que termine. En el segundo caso, debe restaurar una copia de respaldo.");
            AV12cancela = "S";
            AV10retN = 2;
            cleanup();
         }
         else
         {
            // The ref temporaries are set again because the previous call may have changed them.
            // Here pparlns writes the database level into AV14NivelBase.
            GXt_char2 = "VARIOS" ;
            GXt_char1 = "VERGEN" ;
            GXt_int3 = 0;
            new pparlns(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV14NivelBase) ;
            // An older database is reported for conversion only when it is at least at the 8.2
            // floor; a level of 7 falls through to the floor test below.
            if ( AV14NivelBase < AV13NivelSoftware && AV14NivelBase >= 8.2m )
            {
               AV10retN = 1;
               cleanup();
            }
            else
            {
               // Reached when the database level is at least the software level or below the 8.2
               // floor; the latter stops with a message.
               if ( AV14NivelBase < 8.2m )
               {
                  GX_msglist.addItem("La versión 8.5 no puede convertir bases de datos de versiones anteriores a la 8.2");
                  AV12cancela = "S";
                  AV10retN = 2;
                  cleanup();
               }
               else
               {
                  // Only a level above 66 reaches the message. For example, a level of 70 prints
                  // "(70)" against "(66)" and sets retN to 2, while exactly 66 leaves retN at 0.
                  // Both levels are truncated to whole numbers through a long before printing.
                  if ( AV14NivelBase > AV13NivelSoftware )
                  {
                     GX_msglist.addItem("El nivel de la base de datos ("+StringUtil.Trim( StringUtil.Str( (decimal)(NumberUtil.Int((long)(AV14NivelBase))), 10, 0))+") es posterior al de GENTE ("+StringUtil.Trim( StringUtil.Str( (decimal)(NumberUtil.Int((long)(AV13NivelSoftware))), 10, 0))+"). Es necesario actualizar GENTE.");
                     AV10retN = 2;
                  }
                  cleanup();
               }
            }
         }
      }

      /// <summary>
      /// Connections are closed only for a standalone instance, and then ExitApp ends the
      /// procedure.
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
      /// Clears the text fields and resets context.Gx_err before each run.
      /// </summary>
      public override void initialize( )
      {
         AV11ConvBD = "";
         AV12cancela = "";
         GXt_char2 = "";
         GXt_char1 = "";
         /* Execute Start event if defined. */
         context.Gx_err = 0;
      }

      private short AV10retN ;
      private short GXt_int3 ;
      private decimal AV14NivelBase ;
      private decimal AV13NivelSoftware ;
      private string AV11ConvBD ;
      private string AV12cancela ;
      private string GXt_char2 ;
      private string GXt_char1 ;
      private decimal aP0_NivelBase ;
      private decimal aP1_NivelSoftware ;
      private short aP2_retN ;
   }

}
