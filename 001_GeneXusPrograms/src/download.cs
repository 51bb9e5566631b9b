/*
 * Runs the file-download step by passing its three arguments to the class named "adownload", which
 * ClassLoader loads by name, and returns the possibly updated first argument. execute runs it
 * inline on the current context, while executeSubmit queues a separate instance on the thread
 * pool. cleanup closes connections only when this instance built its own context.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Metadata;
using GeneXus.Data;
using GeneXus.Data.NTier;
namespace GeneXus.Programs {
	public class download : GXProcedure
	{
		string AV2NomArch ;
		string AV3tipo ;
		string AV4arch ;
		IGxDataStore dsTELLAVIO_SIPS ;
		IGxDataStore dsTELLAVIO_MASTER ;
		IGxDataStore dsMaster ;
		IGxDataStore dsDefault ;
		string aP0_NomArch ;
		Object[] args ;
		/// <summary>
		/// Stand-alone entry: builds and owns a fresh context, and IsMain tells cleanup to close
		/// its connections.
		/// </summary>
		public download( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
		}

		/// <summary>
		/// Nested entry: shares the caller's context, so cleanup leaves its connections open.
		/// </summary>
		public download( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		public void execute( ref string aP0_NomArch ,
		                     string aP1_tipo ,
		                     string aP2_arch )
		{
			this.AV2NomArch = aP0_NomArch;
			this.AV3tipo = aP1_tipo;
			this.AV4arch = aP2_arch;
			initialize();
			executePrivate();
			aP0_NomArch=this.AV2NomArch;
		}

		public void executeSubmit( ref string aP0_NomArch ,
		                           string aP1_tipo ,
		                           string aP2_arch )
		{
			download objdownload;
			objdownload = new download();
			objdownload.AV2NomArch = aP0_NomArch;
			objdownload.AV3tipo = aP1_tipo;
			objdownload.AV4arch = aP2_arch;
			objdownload.context.SetSubmitInitialConfig(context);
			objdownload.initialize();
			aP0_NomArch=objdownload.AV2NomArch;
			System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objdownload);
		}

		void executePrivateCatch( object stateInfo )
		{
			try
			{
				((download)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				// The error is logged under the "Design" source and then rethrown.
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// The array is kept in a field so that its first slot can be read back after the call,
			// which is how an updated file name comes back.
			this.args = new Object[] {AV2NomArch, AV3tipo, AV4arch };
			ClassLoader.Execute("adownload", "GeneXus.Programs", "adownload", new Object[] { context }, "execute", args);
			// The first slot is read back only if the array still has three elements; otherwise
			// AV2NomArch keeps the value passed in.
			if ( args != null && args.Length == 3)
			{
				AV2NomArch = (string)args[0] ;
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
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			context.Gx_err = 0;
		}

	}

}
