/*
 * Adds the SMALLINT column MarCalcula to table Marcas and sets it to 0 on every existing row. It
 * then records version 43 through ppargns under VARIOS and VERGEN, and passes 10.51 to
 * pactversion. The SQL is sent as ad hoc GxCommand statements on the Default store, not as
 * predefined cursors, so no data-store helper or provider is created. Callers run it inline with
 * execute or in the background with executeSubmit.
 */
#pragma warning disable 8600, 8602, 8603, 1574, 168
using System;
using System.Web;
using System.Threading;
using System.Data.Common;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Search;
using GeneXus.Encryption;
using GeneXus.Http.Client;
using System.Security.Cryptography;
using GxClasses.Web.Middleware;
namespace GeneXus.Programs
{
	public class pcnv430 : GXProcedure
	{
		public pcnv430( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = this.context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = this.context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = this.context.GetDataStore("Master");
			dsDefault = this.context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcnv430( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// The input value is kept only until executePrivate replaces it with 43, which is what the
		/// ref argument returns.
		/// </summary>
		public void execute( ref decimal aP0_CfVersion )
		{
			this.AV8CfVersion = aP0_CfVersion;
			initialize();
			executePrivate();
			aP0_CfVersion=this.AV8CfVersion;
		}

		public decimal executeUdp( )
		{
			execute(ref aP0_CfVersion);
			return AV8CfVersion;
		}

		/// <summary>
		/// The queued copy runs later on a pool thread; the ref argument receives this instance's
		/// field, not that copy's result.
		/// </summary>
		public void executeSubmit( ref decimal aP0_CfVersion )
		{
			pcnv430 objpcnv430;
			objpcnv430 = new pcnv430();
			objpcnv430.AV8CfVersion = aP0_CfVersion;
			objpcnv430.context.SetSubmitInitialConfig(context);
			objpcnv430.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpcnv430);
			aP0_CfVersion=this.AV8CfVersion;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcnv430)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// The ALTER must run first, because the following UPDATE names MarCalcula and needs
			// the column to exist.
			cmdBuffer="  ALTER TABLE [Marcas] ADD [MarCalcula] SMALLINT ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			// Drop releases the command before RGZ is reassigned to the next statement.
			RGZ.Drop();
			// The column is added without a default, so existing rows would hold NULL until this
			// statement sets them to 0.
			cmdBuffer="  UPDATE [Marcas] SET [MarCalcula] = 0 ";
			RGZ = new GxCommand(dsDefault.Db, cmdBuffer, dsDefault,0,true,false,null);
			RGZ.ErrorMask = GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK;
			RGZ.ExecuteStmt();
			RGZ.Drop();
			AV8CfVersion = 43;
			GXt_char1 = "VARIOS";
			GXt_char2 = "VERGEN";
			GXt_int3 = 0;
			new ppargns(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8CfVersion) ;
			AV10CfversionPrograma = 10.51m;
			new pactversion(context ).execute( ref  AV10CfversionPrograma) ;
			cleanup();
		}

		/// <summary>
		/// Closes connections only for a standalone run (IsMain), then ends the procedure through
		/// ExitApp.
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
		/// Resets the command buffer and temporaries; no DataStoreProvider is built because the
		/// statements go through GxCommand.
		/// </summary>
		public override void initialize( )
		{
			cmdBuffer = "";
			GXt_char1 = "";
			GXt_char2 = "";
			context.Gx_err = 0;
		}

		private short GXt_int3 ;
		private decimal AV8CfVersion ;
		private decimal AV10CfversionPrograma ;
		private string cmdBuffer ;
		private string GXt_char1 ;
		private string GXt_char2 ;
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		private decimal aP0_CfVersion ;
		private GxCommand RGZ ;
	}

}
