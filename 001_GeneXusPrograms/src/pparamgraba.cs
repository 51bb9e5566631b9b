/*
 * Upserts one row of the Parametr table, keyed by ParTabla, ParParamet and ParIndice, setting its
 * ParValorCa, ParValorNu and ParValorFe columns to the three value arguments. The pparamgraba
 * procedure copies its arguments into fields and then runs executePrivate. executePrivate first
 * runs cursor 0, a SELECT WITH (UPDLOCK) on the key. If that returns a row it runs cursor 1, an
 * UPDATE; if not, it runs cursor 2, an INSERT. pparamgraba__default defines the three SQL
 * statements and copies cursor 0's columns into the one-element arrays that initialize passes to
 * the DataStoreProvider. cleanup then commits, and it closes connections only when the instance
 * built its own context.
 */
using System;
using GeneXus.Utils;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
namespace GeneXus.Programs {
public class pparamgraba : GeneXus.Procedure.GXProcedure
{
	public pparamgraba( )
	{
		// Builds a fresh context and loads its data stores; IsMain set to true here makes cleanup
		// close the connections when the run ends.
		context = new GxContext(  );
		DataStoreUtil.LoadDataStores( context);
		dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
		dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
		dsMaster = context.GetDataStore("Master");
		dsDefault = context.GetDataStore("Default");
		IsMain = true;
		context.SetDefaultTheme("Gente");
	}

	/// <summary>
	/// Runs inside the caller's context; with IsMain false, cleanup commits but leaves the shared
	/// connections open.
	/// </summary>
	public pparamgraba( IGxContext context )
	{
		this.context = context;
		IsMain = false;
		dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
		dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
		dsMaster = context.GetDataStore("Master");
		dsDefault = context.GetDataStore("Default");
	}

	public void execute( ref string aP0_ParTabla ,
	                     ref string aP1_ParParamet ,
	                     ref short aP2_ParIndice ,
	                     ref string aP3_ValorCar ,
	                     ref decimal aP4_ValorNum ,
	                     ref DateTime aP5_ValorFec )
	{
		this.A202ParTabla = aP0_ParTabla;
		this.A203ParParamet = aP1_ParParamet;
		this.A204ParIndice = aP2_ParIndice;
		this.AV8ValorCar = aP3_ValorCar;
		this.AV9ValorNum = aP4_ValorNum;
		this.AV10ValorFec = aP5_ValorFec;
		// initialize must come before executePrivate because it creates pr_default and the buffers
		// cursor 0 fills; it does not touch the argument fields set just above.
		initialize();
		executePrivate();
		// executePrivate only reads these fields, so each ref argument comes back with the value
		// it was passed in with.
		aP0_ParTabla=this.A202ParTabla;
		aP1_ParParamet=this.A203ParParamet;
		aP2_ParIndice=this.A204ParIndice;
		aP3_ValorCar=this.AV8ValorCar;
		aP4_ValorNum=this.AV9ValorNum;
		aP5_ValorFec=this.AV10ValorFec;
	}

	public DateTime executeUdp( ref string aP0_ParTabla ,
	                            ref string aP1_ParParamet ,
	                            ref short aP2_ParIndice ,
	                            ref string aP3_ValorCar ,
	                            ref decimal aP4_ValorNum )
	{
		// The date argument is the aP5_ValorFec field rather than a parameter, and the value
		// returned is AV10ValorFec as it stands after execute.
		execute(ref aP0_ParTabla, ref aP1_ParParamet, ref aP2_ParIndice, ref aP3_ValorCar, ref aP4_ValorNum, ref aP5_ValorFec);
		return AV10ValorFec ;
	}

	public void executeSubmit( ref string aP0_ParTabla ,
	                           ref string aP1_ParParamet ,
	                           ref short aP2_ParIndice ,
	                           ref string aP3_ValorCar ,
	                           ref decimal aP4_ValorNum ,
	                           ref DateTime aP5_ValorFec )
	{
		// Runs the upsert on a separate instance with its own context, configured from this one,
		// on a thread-pool thread; the method returns without waiting for that work to finish.
		pparamgraba objpparamgraba;
		objpparamgraba = new pparamgraba();
		objpparamgraba.A202ParTabla = aP0_ParTabla;
		objpparamgraba.A203ParParamet = aP1_ParParamet;
		objpparamgraba.A204ParIndice = aP2_ParIndice;
		objpparamgraba.AV8ValorCar = aP3_ValorCar;
		objpparamgraba.AV9ValorNum = aP4_ValorNum;
		objpparamgraba.AV10ValorFec = aP5_ValorFec;
		objpparamgraba.context.SetSubmitInitialConfig(context);
		objpparamgraba.initialize();
		System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objpparamgraba);
		aP0_ParTabla=this.A202ParTabla;
		aP1_ParParamet=this.A203ParParamet;
		aP2_ParIndice=this.A204ParIndice;
		aP3_ValorCar=this.AV8ValorCar;
		aP4_ValorNum=this.AV9ValorNum;
		aP5_ValorFec=this.AV10ValorFec;
	}

	private void executePrivateCatch( object stateInfo )
	{
		try
		{
			((pparamgraba)stateInfo).executePrivate();
		}
		catch ( Exception e )
		{
			// Logs the failure under "Design" and rethrows it on the worker thread.
			GXUtil.SaveToEventLog("Design", e);
			throw;
		}
	}

	void executePrivate( )
	{
		// Stays "N" unless cursor 0 finds a row, and this flag later chooses between the update
		// and the insert.
		AV11existe = "N";
		/* Using cursor P001M2 */
		pr_default.execute(0, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice});
		// Status 101 means cursor 0 has no more rows; the break at the end of the body means at
		// most the first matching row is handled.
		while ( (pr_default.getStatus(0) != 101) )
		{
			A453ParValorCa = P001M2_A453ParValorCa[0];
			A452ParValorNu = P001M2_A452ParValorNu[0];
			A451ParValorFe = P001M2_A451ParValorFe[0];
			// The stored values just read are overwritten by the arguments, so only the row's
			// existence matters, not its current contents.
			A453ParValorCa = AV8ValorCar;
			A452ParValorNu = AV9ValorNum;
			A451ParValorFe = AV10ValorFec;
			AV11existe = "S";
			/* Using cursor P001M3 */
			pr_default.execute(1, new Object[] {A453ParValorCa, A452ParValorNu, A451ParValorFe, A202ParTabla, A203ParParamet, A204ParIndice});
			pr_default.close(1);
			// Flags Parametr as updated in the data store's smart cache after the write.
			dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
			break;
		}
		// Cursor 0 is closed on both paths before any insert is attempted.
		pr_default.close(0);
		if ( StringUtil.StrCmp(AV11existe, "N") == 0 )
		{
			A453ParValorCa = AV8ValorCar;
			A452ParValorNu = AV9ValorNum;
			A451ParValorFe = AV10ValorFec;
			/* Using cursor P001M4 */
			pr_default.execute(2, new Object[] {A202ParTabla, A203ParParamet, A204ParIndice, A453ParValorCa, A452ParValorNu, A451ParValorFe});
			pr_default.close(2);
			dsDefault.SmartCacheProvider.SetUpdated("Parametr") ;
			// A status of 1 from the insert cursor sets Gx_err to 1 with the GXM_noupdate message;
			// the update path leaves Gx_err at the 0 that initialize set.
			if ( (pr_default.getStatus(2) == 1) )
			{
				context.Gx_err = 1;
				Gx_emsg = (string)(context.GetMessage( "GXM_noupdate", ""));
			}
			else
			{
				context.Gx_err = 0;
				Gx_emsg = "";
			}
		}
		cleanup();
	}

	public override void cleanup( )
	{
		// Commits through pr_default before any connection is closed, so the write is committed
		// even when IsMain is false.
		context.CommitDataStores("pparamgraba",pr_default);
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
		AV11existe = "";
		scmdbuf = "";
		P001M2_A202ParTabla = new string[] {""} ;
		P001M2_A203ParParamet = new string[] {""} ;
		P001M2_A204ParIndice = new short[1] ;
		P001M2_A453ParValorCa = new string[] {""} ;
		P001M2_A452ParValorNu = new decimal[1] ;
		P001M2_A451ParValorFe = new DateTime[] {DateTime.MinValue} ;
		A453ParValorCa = "";
		A451ParValorFe = DateTime.MinValue;
		Gx_emsg = "";
		// The first inner array lists cursor 0's six output buffers in the order getResults fills
		// buf[0] to buf[5]. The UPDATE and INSERT cursors return no rows, so their lists are
		// empty.
		pr_default = new DataStoreProvider(context, new pparamgraba__default(),
			new Object[][] {
				new Object[] {
				P001M2_A202ParTabla, P001M2_A203ParParamet, P001M2_A204ParIndice, P001M2_A453ParValorCa, P001M2_A452ParValorNu, P001M2_A451ParValorFe
				}
				, new Object[] {
				}
				, new Object[] {
				}
			}
		);
		context.Gx_err = 0;
	}

	private short A204ParIndice ;
	private decimal AV9ValorNum ;
	private decimal A452ParValorNu ;
	private int GX_INS135 ;
	private string A202ParTabla ;
	private string A203ParParamet ;
	private string AV8ValorCar ;
	private string AV11existe ;
	private string scmdbuf ;
	private string A453ParValorCa ;
	private string Gx_emsg ;
	private DateTime AV10ValorFec ;
	private DateTime A451ParValorFe ;
	private IDataStoreProvider pr_default ;
	private string[] P001M2_A202ParTabla ;
	private string[] P001M2_A203ParParamet ;
	private short[] P001M2_A204ParIndice ;
	private string[] P001M2_A453ParValorCa ;
	private decimal[] P001M2_A452ParValorNu ;
	private DateTime[] P001M2_A451ParValorFe ;
	private string aP0_ParTabla ;
	private string aP1_ParParamet ;
	private short aP2_ParIndice ;
	private string aP3_ValorCar ;
	private decimal aP4_ValorNum ;
	private DateTime aP5_ValorFec ;
	private GeneXus.Data.IGxDataStore dsDefault ;
	private GeneXus.Data.IGxDataStore dsMaster ;
	private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
	private GeneXus.Data.IGxDataStore dsTELLAVIO_SIPS ;
}
public class pparamgraba__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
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

	/// <summary>
	/// Static, so the definitions are built once on the first getCursors call and then shared by
	/// every instance; their order gives the cursor numbers 0, 1 and 2 used in executePrivate.
	/// </summary>
	private static CursorDef[] def;
	private void cursorDefinitions( )
	{
		if ( def == null )
		{
			 // ParTabla and ParParamet are bound as NVarChar 10, ParValorCa as NVarChar 100, and
			 // ParValorNu as Decimal 18,5. The INSERT also writes an empty varbinary to ParBinario
			 // and an empty string to ParValorLV.
			 def = new CursorDef[] {
				 new CursorDef("P001M2", "SELECT [ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParValorNu], [ParValorFe] FROM [Parametr] WITH (UPDLOCK) WHERE [ParTabla] = @ParTabla and [ParParamet] = @ParParamet and [ParIndice] = @ParIndice ORDER BY [ParTabla], [ParParamet], [ParIndice] ",true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,new Object[] {new ParDef("@ParTabla", GXType.NVarChar, 10, 0) ,new ParDef("@ParParamet", GXType.NVarChar, 10, 0) ,new ParDef("@ParIndice", GXType.Int16, 3, 0)}, 1, GxCacheFrequency.OFF, true, true )
				,new CursorDef("P001M3", "UPDATE [Parametr] SET [ParValorCa]=@ParValorCa, [ParValorNu]=@ParValorNu, [ParValorFe]=@ParValorFe  WHERE [ParTabla] = @ParTabla AND [ParParamet] = @ParParamet AND [ParIndice] = @ParIndice", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,new Object[] {new ParDef("@ParValorCa", GXType.NVarChar, 100, 0) ,new ParDef("@ParValorNu", GXType.Decimal, 18, 5) ,new ParDef("@ParValorFe", GXType.Date, 8, 0) ,new ParDef("@ParTabla", GXType.NVarChar, 10, 0) ,new ParDef("@ParParamet", GXType.NVarChar, 10, 0) ,new ParDef("@ParIndice", GXType.Int16, 3, 0)} )
				,new CursorDef("P001M4", "INSERT INTO [Parametr]([ParTabla], [ParParamet], [ParIndice], [ParValorCa], [ParValorNu], [ParValorFe], [ParBinario], [ParValorLV]) VALUES(@ParTabla, @ParParamet, @ParIndice, @ParValorCa, @ParValorNu, @ParValorFe, CONVERT(varbinary(1), ''), '')", GxErrorMask.GX_NOMASK,new Object[] {new ParDef("@ParTabla", GXType.NVarChar, 10, 0) ,new ParDef("@ParParamet", GXType.NVarChar, 10, 0) ,new ParDef("@ParIndice", GXType.Int16, 3, 0) ,new ParDef("@ParValorCa", GXType.NVarChar, 100, 0) ,new ParDef("@ParValorNu", GXType.Decimal, 18, 5) ,new ParDef("@ParValorFe", GXType.Date, 8, 0)} )
			};
		}
	}

	/// <summary>
	/// Only cursor 0 returns rows. Columns 1 to 6 follow the SELECT list, and each value goes into
	/// element 0 of the matching buffer, which executePrivate reads as P001M2_*[0].
	/// </summary>
	public void getResults( int cursor ,
	                        IFieldGetter rslt ,
	                        Object[] buf )
	{
		switch ( cursor )
		{
			case 0 :
				((string[]) buf[0])[0] = rslt.getString(1, 10);
				((string[]) buf[1])[0] = rslt.getString(2, 10);
				((short[]) buf[2])[0] = rslt.getShort(3);
				((string[]) buf[3])[0] = rslt.getString(4, 100);
				((decimal[]) buf[4])[0] = rslt.getDecimal(5);
				((DateTime[]) buf[5])[0] = rslt.getGXDate(6);
				break;
		}
	}

}

}
