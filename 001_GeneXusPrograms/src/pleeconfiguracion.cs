/*
 * Reads the configuration row whose CfId is 0 from the Configur table and hands its company name
 * and version back through the two ref parameters. initialize creates one-element arrays for the
 * three columns and gives them to the DataStoreProvider. The helper's getResults fills those same
 * arrays on each fetch, which is how executePrivate sees the values. If there is no such row, the
 * loop body never runs and both ref arguments keep the values the caller passed in.
 */
using System;
using System.Web.Security;
using GeneXus;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	public class pleeconfiguracion : GXProcedure
	{
		public pleeconfiguracion( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			context.SetDefaultTheme("Gente");
		}

		public pleeconfiguracion( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( ref string aP0_CfEmpresa ,
							 ref decimal aP1_CfVersion )
		{
			this.AV8CfEmpresa = aP0_CfEmpresa;
			this.AV9CfVersion = aP1_CfVersion;
			initialize();
			executePrivate();
			aP0_CfEmpresa=this.AV8CfEmpresa;
			aP1_CfVersion=this.AV9CfVersion;
		}

		/// <summary>
		/// Only the company comes from the caller. The version sent in comes from the private
		/// aP1_CfVersion field, which is 0 at first, and the version read from the table is
		/// returned as the result.
		/// </summary>
		public decimal executeUdp( ref string aP0_CfEmpresa )
		{
			execute(ref aP0_CfEmpresa, ref aP1_CfVersion);
			return AV9CfVersion ;
		}

		public void executeSubmit( ref string aP0_CfEmpresa ,
								   ref decimal aP1_CfVersion )
		{
			pleeconfiguracion objpleeconfiguracion;
			objpleeconfiguracion = new pleeconfiguracion();
			objpleeconfiguracion.AV8CfEmpresa = aP0_CfEmpresa;
			objpleeconfiguracion.AV9CfVersion = aP1_CfVersion;
			objpleeconfiguracion.context.SetSubmitInitialConfig(context);
			objpleeconfiguracion.initialize();
			Submit( executePrivateCatch,objpleeconfiguracion);
			// The ref arguments get this instance's fields, not the values the submitted copy
			// reads.
			aP0_CfEmpresa=this.AV8CfEmpresa;
			aP1_CfVersion=this.AV9CfVersion;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pleeconfiguracion)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* Using cursor P000T2 */
			pr_default.execute(0);
			// Status 101 marks the end of the result set. The loop takes the first row and breaks,
			// so at most one row is read even if the cursor returned more.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A127CfId = P000T2_A127CfId[0];
				A751CfEmpresa = P000T2_A751CfEmpresa[0];
				A2CfVersion = P000T2_A2CfVersion[0];
				AV8CfEmpresa = A751CfEmpresa;
				AV9CfVersion = A2CfVersion;
				/* Exiting from a For First loop. */
				break;
			}
			pr_default.close(0);
			cleanup();
		}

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
			scmdbuf = "";
			P000T2_A127CfId = new short[1] ;
			P000T2_A751CfEmpresa = new string[] {""} ;
			P000T2_A2CfVersion = new decimal[1] ;
			A751CfEmpresa = "";
			// The array order here must match the buf indexes used in getResults: buf[0] is the
			// id, buf[1] the company and buf[2] the version.
			pr_default = new DataStoreProvider(context, new pleeconfiguracion__default(),
				new Object[][] {
					new Object[] {
					P000T2_A127CfId, P000T2_A751CfEmpresa, P000T2_A2CfVersion
					}
				}
			);
			context.Gx_err = 0;
		}

		private short A127CfId ;
		private decimal AV9CfVersion ;
		private decimal A2CfVersion ;
		private string AV8CfEmpresa ;
		private string scmdbuf ;
		private string A751CfEmpresa ;
		private IGxDataStore dsTELLAVIO_SIPS;
		private IGxDataStore dsTELLAVIO_MASTER;
		private IGxDataStore dsMaster;
		private IGxDataStore dsDefault;
		private string aP0_CfEmpresa ;
		private decimal aP1_CfVersion ;
		private IDataStoreProvider pr_default ;
		private short[] P000T2_A127CfId ;
		private string[] P000T2_A751CfEmpresa ;
		private decimal[] P000T2_A2CfVersion ;
	}

	public class pleeconfiguracion__default : DataStoreHelperBase, IDataStoreHelper
	{
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
				 new ForEachCursor(def[0])
			};
		}

		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				Object[] prmP000T2;
				prmP000T2 = new Object[] {
				};
				 // The query reads WITH (NOLOCK), so it does not wait on locks held by other
				 // transactions.
				 def = new CursorDef[] {
					new CursorDef("P000T2", "SELECT [CfId], [CfEmpresa], [CfVersion] FROM [Configur] WITH (NOLOCK) WHERE [CfId] = 0 ORDER BY [CfId] ", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP000T2, 1, GxCacheFrequency.OFF, false, true )
				 };
			}
		}

		public void getResults( int cursor ,
								IFieldGetter rslt ,
								Object[] buf )
		{
			switch ( cursor )
			{
				// Column indexes are 1-based and follow the SELECT list, and the company is read
				// with length 50.
				case 0 :
					((short[]) buf[0])[0] = rslt.getShort(1) ;
					((string[]) buf[1])[0] = rslt.getString(2, 50) ;
					((decimal[]) buf[2])[0] = rslt.getDecimal(3) ;
					return;
			}
		}
	}

}
