/*
 * Shortens the RECIBOELEC/TextTran parameter text, which is stored in two parts, when it still
 * holds one specific long wording. Both parts are read through pparlc into AV45TextoAux and joined
 * in AV46TextoTransferencia. If the joined, trimmed text equals that wording, the shorter text is
 * split again and written back through ppargc, part 0 and then part 1, in the same order as they
 * were read.
 */
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data.Formulas;
using System;
using System.Threading;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pcnv390ini : GXProcedure
	{
		public pcnv390ini( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcnv390ini( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( )
		{
			initialize();
			executePrivate();
		}

		public void executeSubmit(  )
		{
			pcnv390ini objpcnv390ini;
			objpcnv390ini = new pcnv390ini();
			objpcnv390ini.context.SetSubmitInitialConfig(context);
			objpcnv390ini.initialize();
			ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)),(Object)(objpcnv390ini));
		}

		void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcnv390ini)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// Each failure on the worker is logged under "Design" and rethrown.
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// The temporaries are passed by ref, so they are reset before every call in case the
			// called procedure changed them.
			GXt_char1 = "RECIBOELEC";
			GXt_char2 = "TextTran";
			GXt_int3 = 0;
			new pparlc(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV45TextoAux) ;
			AV46TextoTransferencia = AV45TextoAux;
			GXt_char2 = "RECIBOELEC";
			GXt_char1 = "TextTran";
			GXt_int3 = 1;
			new pparlc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV45TextoAux) ;
			// The second part is appended directly after the first, with no separator added.
			AV46TextoTransferencia += AV45TextoAux;
			// Empty text and any customised text are left as they are; only the long wording is
			// overwritten.
			if ( ! ( ( StringUtil.StrCmp(StringUtil.RTrim( AV46TextoTransferencia), "") == 0 ) ) && ( ( StringUtil.StrCmp(StringUtil.Trim( AV46TextoTransferencia), "Decreto 278/017 Institución de intermediación financiera: %institucion% Sucursal/Cuenta: %sucursal% %cuenta% Nº transferencia: %transferencia%") == 0 ) ) )
			{
				AV46TextoTransferencia = "Decreto 278/017: %institucion% Sucursal/Cuenta: %sucursal% %cuenta% Nº transferencia: %transferencia%";
				// Characters 1 to 100 go to part 0, and up to 50 more starting at character 101 go
				// to part 1, matching the two-part layout read above.
				AV45TextoAux = StringUtil.Substring( AV46TextoTransferencia, 1, 100);
				GXt_char2 = "RECIBOELEC";
				GXt_char1 = "TextTran";
				GXt_int3 = 0;
				new ppargc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV45TextoAux) ;
				AV45TextoAux = StringUtil.Substring( AV46TextoTransferencia, 101, 50);
				GXt_char2 = "RECIBOELEC";
				GXt_char1 = "TextTran";
				GXt_int3 = 1;
				new ppargc(context ).execute( ref  GXt_char2, ref  GXt_char1, ref  GXt_int3, ref  AV45TextoAux) ;
			}
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			// As in the other procedures, connections close only when this instance owns its
			// context.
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
			AV45TextoAux = "";
			AV46TextoTransferencia = "";
			GXt_char2 = "";
			GXt_char1 = "";
			context.Gx_err = 0;
		}

		short GXt_int3 ;
		string AV45TextoAux ;
		string AV46TextoTransferencia ;
		string GXt_char2 ;
		string GXt_char1 ;
	}

}
