/*
               File: PValEstLic
        Description: Whether a leave's state is among the requested states
*/
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Answers true when the leave state is one of the states of the list (compared trimmed). An empty
   /// list answers false: pgetlicfun, its caller, accepts every state itself when it asks for none.
   /// </summary>
   public class pvalestlic : GXProcedure
   {
      public pvalestlic( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("Gente");
      }

      public pvalestlic( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
      }

      public void execute( string aP0_PLiEstado ,
                           GxSimpleCollection<string> aP1_Estados ,
                           out bool aP2_ok )
      {
         this.AV8PLiEstado = aP0_PLiEstado;
         this.AV9Estados = aP1_Estados;
         this.AV10ok = false ;
         initialize();
         executePrivate();
         aP2_ok=this.AV10ok;
      }

      public bool executeUdp( string aP0_PLiEstado ,
                              GxSimpleCollection<string> aP1_Estados )
      {
         execute(aP0_PLiEstado, aP1_Estados, out aP2_ok);
         return AV10ok ;
      }

      void executePrivate( )
      {
         AV10ok = false;
         AV12GXV1 = 1;
         while ( AV12GXV1 <= AV9Estados.Count )
         {
            AV11Estado = AV9Estados.GetString(AV12GXV1);
            if ( StringUtil.StrCmp(StringUtil.Trim( AV11Estado), StringUtil.Trim( AV8PLiEstado)) == 0 )
            {
               AV10ok = true;
               if (true) break;
            }
            AV12GXV1 = (int)(AV12GXV1+1);
         }
         cleanup();
      }

      public override void cleanup( )
      {
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      public override void initialize( )
      {
         AV11Estado = "";
         context.Gx_err = 0;
      }

      private int AV12GXV1 ;
      private string AV8PLiEstado ;
      private string AV11Estado ;
      private bool AV10ok ;
      private bool aP2_ok ;
      private GxSimpleCollection<string> AV9Estados ;
   }

}
