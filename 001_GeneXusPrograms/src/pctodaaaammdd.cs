/*
 * Converts a string of digits in year, month, day order into a DateTime. executePrivate reads
 * characters 1–4 as the year, 5–6 as the month and 7–8 as the day, turns each piece into an
 * integer and builds the date with the context's YMDToD. execute copies the string in, clears the
 * result to DateTime.MinValue, runs the conversion and returns the date through its out parameter.
 * executeUdp returns that date directly, and executeSubmit runs the same work on a new instance in
 * the thread pool.
 */
using System ;
using System.Threading ;
using GeneXus.Application ;
using GeneXus.Utils ;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO ;
using GeneXus.Procedure ;
namespace GeneXus.Programs
{
	public class pctodaaaammdd : GXProcedure
	{
		public pctodaaaammdd( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			this.IsMain = true;
			context.SetDefaultTheme("Gente");
		}

		public pctodaaaammdd( IGxContext context )
		{
			this.context = context;
			this.IsMain = false;
		}

		public void execute( string aP0_char ,
                          out DateTime aP1_date )
		{
			this.AV9char = aP0_char;
			// The result starts at DateTime.MinValue so the out parameter has a defined value
			// before the conversion runs.
			this.AV8date = DateTime.MinValue ;
			initialize();
			executePrivate();
			aP1_date=this.AV8date;
		}

		public DateTime executeUdp( string aP0_char )
		{
			this.execute(aP0_char, out aP1_date);
			return AV8date ;
		}

		public void executeSubmit( string aP0_char ,
                                out DateTime aP1_date )
		{
			pctodaaaammdd objpctodaaaammdd;
			objpctodaaaammdd = new pctodaaaammdd();
			objpctodaaaammdd.AV9char = aP0_char;
			objpctodaaaammdd.AV8date = DateTime.MinValue ;
			objpctodaaaammdd.context.SetSubmitInitialConfig(context);
			objpctodaaaammdd.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objpctodaaaammdd);
			aP1_date=this.AV8date;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((pctodaaaammdd)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Substring counts from 1 here, so the pairs (1,4), (5,2) and (7,2) cover exactly the
			// first eight characters and anything after the eighth is ignored; each piece goes
			// through Val with "." as the decimal point and is then truncated to int.
			AV8date = context.localUtil.YMDToD( (int)(NumberUtil.Val( StringUtil.Substring( AV9char, 1, 4), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV9char, 5, 2), ".")), (int)(NumberUtil.Val( StringUtil.Substring( AV9char, 7, 2), ".")));
			cleanup();
		}

		public override void cleanup( )
		{
			this.CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			ExitApp();
		}

		protected void CloseOpenCursors()
		{
		}

		public override void initialize( )
		{
			AV8date = DateTime.MinValue;
			context.Gx_err = 0;
		}

		private string AV9char ;
		private DateTime AV8date ;
		private DateTime aP1_date ;
	}

}
