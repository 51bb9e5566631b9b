/*
 * Reads one field out of a delimited text line, starting at a 1-based position, and gives it a
 * type code. The code is "V" when nothing numeric or textual was read, "9" for a numeric-looking
 * value and "X" for text or a quoted value. execute copies the inputs into fields, clears the
 * working state in initialize, runs the scanner in executePrivate and copies the advanced
 * position, field and type back out. A caller can therefore feed the returned position into the
 * next call to walk the line field by field. executeSubmit runs the same scan on a separate
 * instance on the thread pool.
 */
using Microsoft.VisualBasic;
using System;
using System.Threading;
using System.Windows.Forms;
using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;

using GeneXus.Data.NTier.ADO;
namespace GeneXus.Programs
{
   public class campotxt : GXProcedure
   {
      /// <summary>
      /// Standalone entry: creates and owns a context with its data stores loaded, and IsMain tells
      /// cleanup to close that context's connections.
      /// </summary>
      public campotxt( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("Gente");
      }

      /// <summary>
      /// Nested entry: reuses the caller's context, so cleanup leaves its connections open.
      /// </summary>
      public campotxt( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_linea ,
                           ref int aP1_puntero ,
                           string aP2_sepCampos ,
                           string aP3_sepDecimal ,
                           out string aP4_campo ,
                           out string aP5_tipo )
      {
         this.AV8linea = aP0_linea;
         this.AV9puntero = aP1_puntero;
         this.AV10sepCampos = aP2_sepCampos;
         this.AV11sepDecimal = aP3_sepDecimal;
         this.AV12campo = "" ;
         this.AV13tipo = "" ;
         // initialize resets only the working fields (field, type, current character), not the
         // line, position or separators just copied in, so it must run between the copy-in and
         // executePrivate.
         initialize();
         executePrivate();
         aP1_puntero=this.AV9puntero;
         aP4_campo=this.AV12campo;
         aP5_tipo=this.AV13tipo;
      }

      /// <summary>
      /// Gives the type code as the return value and the field through out; the out tipo lands in
      /// the instance field aP5_tipo.
      /// </summary>
      public string executeUdp( string aP0_linea ,
                                ref int aP1_puntero ,
                                string aP2_sepCampos ,
                                string aP3_sepDecimal ,
                                out string aP4_campo )
      {
         execute(aP0_linea, ref aP1_puntero, aP2_sepCampos, aP3_sepDecimal, out aP4_campo, out aP5_tipo);
         return AV13tipo ;
      }

      public void executeSubmit( string aP0_linea ,
                                 ref int aP1_puntero ,
                                 string aP2_sepCampos ,
                                 string aP3_sepDecimal ,
                                 out string aP4_campo ,
                                 out string aP5_tipo )
      {
         campotxt objcampotxt;
         // The inputs and this context's submit configuration are copied onto a fresh instance,
         // which is queued without waiting for it to run.
         objcampotxt = new campotxt();
         objcampotxt.AV8linea = aP0_linea;
         objcampotxt.AV9puntero = aP1_puntero;
         objcampotxt.AV10sepCampos = aP2_sepCampos;
         objcampotxt.AV11sepDecimal = aP3_sepDecimal;
         objcampotxt.AV12campo = "" ;
         objcampotxt.AV13tipo = "" ;
         objcampotxt.context.SetSubmitInitialConfig(context);
         objcampotxt.initialize();
         ThreadPool.QueueUserWorkItem( GXProcedure.PropagateCulture(new WaitCallback( executePrivateCatch )),objcampotxt);
         aP1_puntero=this.AV9puntero;
         aP4_campo=this.AV12campo;
         aP5_tipo=this.AV13tipo;
      }

      /// <summary>
      /// Runs on the worker thread; any exception is written to the event log under "Design" and
      /// then rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((campotxt)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         AV13tipo = "V" ;
         AV12campo = "" ;
         AV14comillasAbierta = false ;
         // Position is 1-based for StringUtil.Substring; if no separator is met the loop leaves
         // the position at Len+1, and a start past the end returns an empty field typed "V".
         while ( AV9puntero <= StringUtil.Len( AV8linea) )
         {
            AV15char = StringUtil.Substring( AV8linea, AV9puntero, 1) ;
            // The separator is tested before every other class, so outside quotes it ends the
            // field even if it is also a digit or space; inside quotes it is kept as text.
            if ( StringUtil.StrCmp(AV15char, AV10sepCampos) == 0 )
            {
               if ( AV14comillasAbierta )
               {
                  AV12campo = AV12campo + AV15char;
               }
               else
               {
                  // Moves past the separator so the returned position starts the next field: for
                  // "12;ab" with ";" the call returns "12", type "9", position 4.
                  AV9puntero = (int)(AV9puntero+1);
                  if (true) break;
               }
            }
            else if ( StringUtil.StringSearch( "0123456789+-.", AV15char, 1) > 0 || StringUtil.StrCmp(AV15char, AV11sepDecimal) == 0 )
            {
               // Digits, signs, dots and the decimal separator are appended; the first one turns
               // "V" into "9" but never changes "X" back.
               AV12campo = AV12campo + AV15char;
               if ( StringUtil.StrCmp(AV13tipo, "V") == 0 )
               {
                  AV13tipo = "9";
               }
            }
            else if ( StringUtil.StrCmp(AV15char, " ") == 0 )
            {
               // Spaces are kept as read; leading ones disappear only when a later trim runs.
               AV12campo = AV12campo + AV15char;
            }
            else if ( StringUtil.StrCmp(AV15char, "\"") == 0 )
            {
               if ( AV14comillasAbierta )
               {
                  // A doubled quote inside quotes stands for one literal quote: for "ab""c", the
                  // pair at positions 4-5 appends one quote and skips the second, giving ab"c.
                  if ( StringUtil.StrCmp(StringUtil.Substring( AV8linea, AV9puntero, 2), "\"\"") == 0 )
                  {
                     AV12campo = AV12campo + AV15char;
                     AV9puntero = (int)(AV9puntero+1);
                  }
                  else
                  {
                     AV14comillasAbierta = false;
                  }
               }
               else
               {
                  // A quote only opens quoting at the start of a field (type still "V"); a quote
                  // after other characters is dropped without being appended.
                  if ( StringUtil.StrCmp(AV13tipo, "V") == 0 )
                  {
                     AV14comillasAbierta = true;
                     AV13tipo = "X";
                  }
               }
            }
            else
            {
               AV12campo = AV12campo + AV15char;
               // Trimming after each append drops leading spaces but keeps inner ones: " a b"
               // builds "a", then "a ", then "a b".
               AV12campo = StringUtil.Trim( AV12campo);
               AV13tipo = "X";
            }
            AV9puntero = (int)(AV9puntero+1);
         }
         // Numeric fields are trimmed and their decimal separator normalised to a dot, so "12,5"
         // with separator "," becomes "12.5".
         if ( StringUtil.StrCmp(AV13tipo, "9") == 0 )
         {
            AV12campo = StringUtil.Trim( AV12campo);
            if ( StringUtil.StringSearch( AV12campo, AV11sepDecimal, 1) > 0 )
            {
               AV12campo = StringUtil.StringReplace( AV12campo, AV11sepDecimal, ".");
            }
            GXt_char1 = "" ;
            // psubstrright is given the field and 1; its one-character result is compared with a
            // minus sign.
            new psubstrright(context ).execute(  AV12campo,  1, out  GXt_char1) ;
            AV16c = GXt_char1 ;
            if ( StringUtil.StrCmp(AV16c, "-") == 0 )
            {
               // The field is rebuilt as a leading minus followed by its first Len-1 characters;
               // if that result is the last character, "12.5-" becomes "-12.5".
               AV12campo = "-" + StringUtil.Substring( AV12campo, 1, StringUtil.Len( AV12campo) - 1);
            }
         }
         cleanup();
      }

      /// <summary>
      /// Shared by both entry styles: the connections are closed only when this instance created
      /// its own context.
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

      public override void initialize( )
      {
         AV12campo = "";
         AV13tipo = "";
         AV15char = "";
         AV16c = "";
         GXt_char1 = "";
         context.Gx_err = 0;
      }

      private int AV9puntero ;
      private string AV8linea ;
      private string AV10sepCampos ;
      private string AV11sepDecimal ;
      private string AV12campo ;
      private string AV13tipo ;
      private string AV15char ;
      private string AV16c ;
      private string GXt_char1 ;
      private bool AV14comillasAbierta ;
      private int aP1_puntero ;
      private string aP4_campo ;
      private string aP5_tipo ;
   }

}
