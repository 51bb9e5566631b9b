/*
 * Brings the master database up to version 6 in steps. It reads the stored version through
 * lgversaicomaster, then runs pcvsm02 to pcvsm06 in order for each version the database is below.
 * It returns the status of the last step it ran. A step runs only while every earlier one returned
 * 0, so the first nonzero status stops the chain and is returned.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
	public class pcvsm : GXProcedure
	{
		public pcvsm( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pcvsm( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out short aP0_ret )
		{
			this.AV10ret = 0 ;
			initialize();
			executePrivate();
			aP0_ret=this.AV10ret;
		}

		public short executeUdp( )
		{
			execute(out aP0_ret);
			return AV10ret ;
		}

		public void executeSubmit( out short aP0_ret )
		{
			pcvsm objpcvsm;
			objpcvsm = new pcvsm();
			objpcvsm.AV10ret = 0 ;
			objpcvsm.context.SetSubmitInitialConfig(context);
			objpcvsm.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)), objpcvsm);
			aP0_ret=this.AV10ret;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pcvsm)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			/* GeneXus formulas. */
			GXt_char1 = "Version" ;
			new lgversaicomaster(context ).execute(  "L", ref  GXt_char1, ref  AV8version) ;
			// Example: a stored 3.5 skips pcvsm02 and pcvsm03 and runs pcvsm04, pcvsm05 and
			// pcvsm06 while each returns 0. At 6 or more nothing runs and the result stays 0.
			if ( AV8version < Convert.ToDecimal( 6 ) )
			{
				if ( AV8version < Convert.ToDecimal( 2 ) )
				{
					// Needs no status check, because AV10ret was set to 0 before the run.
					new pcvsm02(context ).execute( out  AV10ret) ;
				}
				if ( ( AV8version < Convert.ToDecimal( 3 ) ) && ( AV10ret == 0 ) )
				{
					new pcvsm03(context ).execute( out  AV10ret) ;
				}
				if ( ( AV8version < Convert.ToDecimal( 4 ) ) && ( AV10ret == 0 ) )
				{
					new pcvsm04(context ).execute( out  AV10ret) ;
				}
				if ( ( AV8version < Convert.ToDecimal( 5 ) ) && ( AV10ret == 0 ) )
				{
					new pcvsm05(context ).execute( out  AV10ret) ;
				}
				if ( ( AV8version < Convert.ToDecimal( 6 ) ) && ( AV10ret == 0 ) )
				{
					new pcvsm06(context ).execute( out  AV10ret) ;
				}
			}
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
			GXt_char1 = "" ;
			context.Gx_err = 0 ;
		}

		private short AV10ret ;
		private decimal AV8version ;
		private string GXt_char1 ;
		private short aP0_ret ;
	}

}
