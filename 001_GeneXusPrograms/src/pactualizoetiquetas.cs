/*
 * Builds and refreshes field-definition rows in the Campos table from a set of attribute rows, and
 * commits the changes when it finishes. It first loads twelve amount labels and writes each one
 * with its own statement. It then reads each group's current order and walks cursor 12. For every
 * attribute it makes sure a row exists at key 800 + FunAId, creating it if needed, and rewrites
 * that row. Attributes coded "S" also get a description row at that key + 1000. Last, it rewrites
 * four descriptions using a license-group description. execute() must run initialize() before
 * executePrivate(), because initialize allocates the row buffers and pr_default.
 */
using GeneXus.Data.NTier;
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using System.Threading;
using GeneXus.Utils;
using GeneXus.Data;
using System.Data.Common;
using GeneXus.Programs;
namespace GeneXus.Programs {
	public class pactualizoetiquetas : GXProcedure {
		/// <summary>
		/// Standalone constructor: it creates its own context and loads the data stores. IsMain is
		/// true, so cleanup() also closes the connections.
		/// </summary>
		public pactualizoetiquetas( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			dsTELLAVIO_SIPS = this.context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = this.context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = this.context.GetDataStore("Master");
			dsDefault = this.context.GetDataStore("Default");
			IsMain = true ;
			context.SetDefaultTheme("Gente");
		}

		/// <summary>
		/// Embedded constructor: it shares the caller's context. IsMain is false, so cleanup()
		/// commits but leaves the caller's connections open.
		/// </summary>
		public pactualizoetiquetas( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsTELLAVIO_SIPS = context.GetDataStore("TELLAVIO_SIPS");
			dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
			dsMaster = context.GetDataStore("Master");
			dsDefault = context.GetDataStore("Default");
		}

		/// <summary>
		/// Runs the whole procedure synchronously on the calling thread. initialize() must come
		/// first, because executePrivate reads the buffers and pr_default that it creates.
		/// </summary>
		public void execute( )
		{
			initialize();
			executePrivate();
		}

		/// <summary>
		/// Runs the procedure on a thread-pool thread. The work uses a fresh instance with its own
		/// context, which takes the submit settings from this one. That instance is initialized
		/// here, before it is queued.
		/// </summary>
		public void executeSubmit( )
		{
			pactualizoetiquetas objpactualizoetiquetas;
			objpactualizoetiquetas = new pactualizoetiquetas();
			objpactualizoetiquetas.context.SetSubmitInitialConfig(context);
			objpactualizoetiquetas.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objpactualizoetiquetas);
		}

		/// <summary>
		/// Thread-pool entry point: stateInfo is the instance queued by executeSubmit. Any
		/// exception is logged to the event log under "Design" and then rethrown, so it stays
		/// unhandled on the pool thread.
		/// </summary>
		void executePrivateCatch(object stateInfo)
		{
			try
			{
				((pactualizoetiquetas)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("Design", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Each label is preset to a default before the matching pparlc call. The call takes
			// the label by ref, so the preset text is what gets written if the call leaves the
			// argument unchanged.
			AV8TxtImp1 = "Importe 1";
			AV9TxtImp2 = "Importe 2";
			AV10TxtImp3 = "Importe 3";
			AV11TxtImp4 = "Importe 4";
			AV12TxtImp5 = "Importe 5";
			AV13TxtImp6 = "Importe 6";
			AV16TxtImp7 = "Importe 7";
			AV17TxtImp8 = "Importe 8";
			AV18TxtImp9 = "Importe 9";
			AV19TxtImp10 = "Importe 10";
			AV20TxtImp11 = "Importe 11";
			AV21TxtImp12 = "Importe 12";
			GXt_char1 = "funciona";
			GXt_char2 = "Imp1";
			GXt_int3 = 0;
			// Every call gets its own temporaries for the first three ref arguments. The pairs
			// differ only in the key text, "Imp1" through "Imp12".
			new pparlc(context ).execute( ref  GXt_char1, ref  GXt_char2, ref  GXt_int3, ref  AV8TxtImp1) ;
			GXt_char4 = "funciona";
			GXt_char5 = "Imp2";
			GXt_int6 = 0;
			new pparlc(context ).execute( ref  GXt_char4, ref  GXt_char5, ref  GXt_int6, ref  AV9TxtImp2) ;
			GXt_char7 = "funciona";
			GXt_char8 = "Imp3";
			GXt_int9 = 0;
			new pparlc(context ).execute( ref  GXt_char7, ref  GXt_char8, ref  GXt_int9, ref  AV10TxtImp3) ;
			GXt_char10 = "funciona";
			GXt_char11 = "Imp4";
			GXt_int12 = 0;
			new pparlc(context ).execute( ref  GXt_char10, ref  GXt_char11, ref  GXt_int12, ref  AV11TxtImp4) ;
			GXt_char13 = "funciona";
			GXt_char14 = "Imp5";
			GXt_int15 = 0;
			new pparlc(context ).execute( ref  GXt_char13, ref  GXt_char14, ref  GXt_int15, ref  AV12TxtImp5) ;
			GXt_char16 = "funciona";
			GXt_char17 = "Imp6";
			GXt_int18 = 0;
			new pparlc(context ).execute( ref  GXt_char16, ref  GXt_char17, ref  GXt_int18, ref  AV13TxtImp6) ;
			GXt_char19 = "funciona";
			GXt_char20 = "Imp7";
			GXt_int21 = 0;
			new pparlc(context ).execute( ref  GXt_char19, ref  GXt_char20, ref  GXt_int21, ref  AV16TxtImp7) ;
			GXt_char22 = "funciona";
			GXt_char23 = "Imp8";
			GXt_int24 = 0;
			new pparlc(context ).execute( ref  GXt_char22, ref  GXt_char23, ref  GXt_int24, ref  AV17TxtImp8) ;
			GXt_char25 = "funciona";
			GXt_char26 = "Imp9";
			GXt_int27 = 0;
			new pparlc(context ).execute( ref  GXt_char25, ref  GXt_char26, ref  GXt_int27, ref  AV18TxtImp9) ;
			GXt_char28 = "funciona";
			GXt_char29 = "Imp10";
			GXt_int30 = 0;
			new pparlc(context ).execute( ref  GXt_char28, ref  GXt_char29, ref  GXt_int30, ref  AV19TxtImp10) ;
			GXt_char31 = "funciona";
			GXt_char32 = "Imp11";
			GXt_int33 = 0;
			new pparlc(context ).execute( ref  GXt_char31, ref  GXt_char32, ref  GXt_int33, ref  AV20TxtImp11) ;
			GXt_char34 = "funciona";
			GXt_char35 = "Imp12";
			GXt_int36 = 0;
			new pparlc(context ).execute( ref  GXt_char34, ref  GXt_char35, ref  GXt_int36, ref  AV21TxtImp12) ;
			// Statements 0 through 11 each write one label, in order, taking it as their only
			// parameter. Each write is followed by marking "Campos" updated in the smart cache, so
			// cached reads of that table do not return the old value.
			pr_default.execute(0, new Object[] {AV8TxtImp1});
			pr_default.close(0);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			pr_default.execute(1, new Object[] {AV9TxtImp2});
			pr_default.close(1);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			pr_default.execute(2, new Object[] {AV10TxtImp3});
			pr_default.close(2);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			pr_default.execute(3, new Object[] {AV11TxtImp4});
			pr_default.close(3);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			pr_default.execute(4, new Object[] {AV12TxtImp5});
			pr_default.close(4);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			pr_default.execute(5, new Object[] {AV13TxtImp6});
			pr_default.close(5);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			pr_default.execute(6, new Object[] {AV16TxtImp7});
			pr_default.close(6);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			pr_default.execute(7, new Object[] {AV17TxtImp8});
			pr_default.close(7);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			pr_default.execute(8, new Object[] {AV18TxtImp9});
			pr_default.close(8);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			pr_default.execute(9, new Object[] {AV19TxtImp10});
			pr_default.close(9);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			pr_default.execute(10, new Object[] {AV20TxtImp11});
			pr_default.close(10);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			pr_default.execute(11, new Object[] {AV21TxtImp12});
			pr_default.close(11);
			dsDefault.SmartCacheProvider.SetUpdated("Campos");
			AV22TxtRefAux = "Referencia";
			GXt_char35 = "Configur";
			GXt_char34 = "RefAux";
			GXt_int36 = 0;
			new pparlc(context ).execute( ref  GXt_char35, ref  GXt_char34, ref  GXt_int36, ref  AV22TxtRefAux) ;
			/* Execute user subroutine: 'CALC.ORDEN.FUNCIONARIOS' */
			S121 ();
			if ( returnInSub )
			{
				this.cleanup();
				return;
			}
			/* Execute user subroutine: 'CALC.ORDEN.CARGOS' */
			S131 ();
			if ( returnInSub )
			{
				this.cleanup();
				return;
			}
			// 9999 is a sentinel for "no previous key in this group". The first key of each group
			// is never greater than it, so the first row of a group always advances that group's
			// counter.
			AV32CamIdFAnt = 9999;
			AV33CamIdCAnt = 9999;
			// Main loop: one pass per row of cursor 12, ending when getStatus returns 101. Each
			// pass ends with readNext(12).
			pr_default.execute(12);
			while ( (pr_default.getStatus(12) != 101) )
			{
				// The provider writes the current row into element 0 of each P002F14 buffer. These
				// lines copy it into scalar fields for this pass.
				A258FunADescri = P002F14_A258FunADescri[0];
				A259FunATabla = P002F14_A259FunATabla[0];
				A18FunAId = P002F14_A18FunAId[0];
				A884FunATipo = P002F14_A884FunATipo[0];
				A257FunAAyuda = P002F14_A257FunAAyuda[0];
				A881FunALongit = P002F14_A881FunALongit[0];
				A880FunADecima = P002F14_A880FunADecima[0];
				A1839FunACod = P002F14_A1839FunACod[0];
				A879FunAClasif = P002F14_A879FunAClasif[0];
				// The key is 800 + FunAId, cast to short. For example, FunAId 5 gives key 805. The
				// value stays in range only while FunAId is at most 31967, and at most 30967 when
				// the +1000 row below is also built.
				AV23CamId = (short)(800+A18FunAId);
				AV30FunALongitud = A881FunALongit;
				AV31FunADecimales = A880FunADecima;
				// Retry loop. It ends only once cursor 13 finds a row at this key and rewrites it,
				// which sets AV27Existe to "S". When no row is found, statement 15 runs and the
				// loop reads the key again.
				AV27Existe = "N";
				while ( StringUtil.StrCmp(AV27Existe, "N") == 0 )
				{
					// AV55GXLvl135 records whether cursor 13 returned a row in this attempt: 0
					// means none.
					AV55GXLvl135 = 0;
					pr_default.execute(13, new Object[] {AV23CamId});
					while ( (pr_default.getStatus(13) != 101) )
					{
						// The row's current values are loaded first. Any column the type branches
						// below do not assign is written back unchanged.
						A105CamId = P002F21_A105CamId[0];
						A524CamDes = P002F21_A524CamDes[0];
						A525CamGrupo = P002F21_A525CamGrupo[0];
						A526CamOrden = P002F21_A526CamOrden[0];
						A527CamTabla = P002F21_A527CamTabla[0];
						A530CamTipo = P002F21_A530CamTipo[0];
						A532CamPLEdici = P002F21_A532CamPLEdici[0];
						A529CamSumar = P002F21_A529CamSumar[0];
						A528CamAtribut = P002F21_A528CamAtribut[0];
						A531CamText = P002F21_A531CamText[0];
						AV55GXLvl135 = 1;
						A524CamDes = A258FunADescri;
						// FunATabla "F" puts the field in group 1 with table alias FUNATRVAF<id>.
						// Any other value, including empty, puts it in group 2, with alias
						// FUNATRVAC<id> and the extra CARGOSFU table.
						if ( StringUtil.StrCmp(A259FunATabla, "F") == 0 )
						{
							A525CamGrupo = 1;
							// The counter advances only when this key is not greater than the
							// previous key in the same group. With group order M: key 805 advances
							// to M+1. A later +1000 row sets the previous key to 1805, so key 806
							// advances to M+2. If 807 then follows 806 directly, it keeps M+2.
							if ( ! ( AV23CamId > AV32CamIdFAnt ) )
							{
								AV24CamOrdenFuncionarios = (short)(AV24CamOrdenFuncionarios+1);
							}
							A526CamOrden = AV24CamOrdenFuncionarios;
							AV26Alias = "FUNATRVAF" + StringUtil.Trim( StringUtil.Str( (decimal)(A18FunAId), 10, 0));
							A527CamTabla = "FUNATRVA " + AV26Alias;
							AV32CamIdFAnt = AV23CamId;
						}
						else
						{
							A525CamGrupo = 2;
							if ( ! ( AV23CamId > AV33CamIdCAnt ) )
							{
								AV25CamOrdenCargos = (short)(AV25CamOrdenCargos+1);
							}
							A526CamOrden = AV25CamOrdenCargos;
							AV26Alias = "FUNATRVAC" + StringUtil.Trim( StringUtil.Str( (decimal)(A18FunAId), 10, 0));
							A527CamTabla = "FUNATRVA " + AV26Alias + ",CARGOSFU";
							AV33CamIdCAnt = AV23CamId;
						}
						// The attribute type picks the field type and source column. "FE" becomes
						// F (FunAValF). "NU" becomes N (FunAValN), gets an edit picture, and has
						// Sumar set to "S". "AN" and "CH" become C (FunAValor). Any other type
						// keeps the stored type, picture, Sumar and attribute.
						if ( StringUtil.StrCmp(A884FunATipo, "FE") == 0 )
						{
							A530CamTipo = "F";
							A532CamPLEdici = "";
							A529CamSumar = "";
							A528CamAtribut = StringUtil.Trim( AV26Alias) + ".FunAValF";
						}
						else if ( StringUtil.StrCmp(A884FunATipo, "NU") == 0 )
						{
							A530CamTipo = "N";
							/* Execute user subroutine: 'CALCULA.EDICION' */
							S111 ();
							if ( returnInSub )
							{
								pr_default.close(13);
								this.cleanup();
								return;
							}
							A532CamPLEdici = AV29CamPlEdicion;
							A529CamSumar = "S";
							A528CamAtribut = StringUtil.Trim( AV26Alias) + ".FunAValN";
						}
						else if ( ( StringUtil.StrCmp(A884FunATipo, "AN") == 0 ) || ( StringUtil.StrCmp(A884FunATipo, "CH") == 0 ) )
						{
							A530CamTipo = "C";
							A532CamPLEdici = "";
							A529CamSumar = "";
							A528CamAtribut = StringUtil.Trim( AV26Alias) + ".FunAValor";
						}
						// A "CH" attribute with blank help gets the fixed text "S=Si N=No". Every
						// other case copies the help as it is, blank included.
						if ( String.IsNullOrEmpty(StringUtil.RTrim( A257FunAAyuda)) && ( StringUtil.StrCmp(A884FunATipo, "CH") == 0 ) )
						{
							A531CamText = "S=Si N=No";
						}
						else
						{
							A531CamText = A257FunAAyuda;
						}
						AV27Existe = "S";
						// Statement 14 rewrites the row, with the key as its last parameter. The
						// break means only the first row cursor 13 returns is handled.
						pr_default.execute(14, new Object[] {A524CamDes, A525CamGrupo, A526CamOrden, A527CamTabla, A530CamTipo, A532CamPLEdici, A529CamSumar, A528CamAtribut, A531CamText, A105CamId});
						pr_default.close(14);
						dsDefault.SmartCacheProvider.SetUpdated("Campos");
						break;
					}
					pr_default.close(13);
					// No row exists at this key. Statement 15 is given only the key, and the
					// enclosing loop then looks the key up again.
					if ( AV55GXLvl135 == 0 )
					{
						A105CamId = AV23CamId;
						pr_default.execute(15, new Object[] {A105CamId});
						pr_default.close(15);
						dsDefault.SmartCacheProvider.SetUpdated("Campos");
						// A status of 1 from statement 15 puts GXM_noupdate into the context error
						// and Gx_emsg; any other status clears both. AV27Existe is still "N"
						// either way, so the loop reads the key again.
						if ( (pr_default.getStatus(15) == 1) )
						{
							context.Gx_err = 1;
							Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
						}
						else
						{
							context.Gx_err = 0;
							Gx_emsg = "";
						}
					}
				}
				// A FunACod of "S" adds a description row at key + 1000, for example 1805 for
				// FunAId 5. It follows the same find-or-create loop, using cursor 16 and
				// statements 17 and 18.
				if ( StringUtil.StrCmp(A1839FunACod, "S") == 0 )
				{
					AV23CamId = (short)(AV23CamId+1000);
					AV27Existe = "N";
					while ( StringUtil.StrCmp(AV27Existe, "N") == 0 )
					{
						AV56GXLvl209 = 0;
						pr_default.execute(16, new Object[] {AV23CamId});
						while ( (pr_default.getStatus(16) != 101) )
						{
							A105CamId = P002F25_A105CamId[0];
							A525CamGrupo = P002F25_A525CamGrupo[0];
							A526CamOrden = P002F25_A526CamOrden[0];
							A527CamTabla = P002F25_A527CamTabla[0];
							A524CamDes = P002F25_A524CamDes[0];
							A530CamTipo = P002F25_A530CamTipo[0];
							A532CamPLEdici = P002F25_A532CamPLEdici[0];
							A529CamSumar = P002F25_A529CamSumar[0];
							A528CamAtribut = P002F25_A528CamAtribut[0];
							AV56GXLvl209 = 1;
							// The description row takes the group's current order without
							// advancing it, so it sorts with its value row. It also moves the
							// group's previous key to key + 1000, which the next value row
							// compares against.
							if ( StringUtil.StrCmp(A259FunATabla, "F") == 0 )
							{
								A525CamGrupo = 1;
								A526CamOrden = AV24CamOrdenFuncionarios;
								AV32CamIdFAnt = AV23CamId;
								AV26Alias = "FUNATRCO" + StringUtil.Trim( StringUtil.Str( (decimal)(A18FunAId), 10, 0));
								// The table text joins the FUNATRCO alias with the same FUNATRVA
								// alias the value row uses, named from FunAId. The group-2 form
								// also adds CARGOSFU.
								A527CamTabla = "FUNATRCO " + AV26Alias + ",FUNATRVA FUNATRVAF" + StringUtil.Trim( StringUtil.Str( (decimal)(A18FunAId), 10, 0));
							}
							else
							{
								A525CamGrupo = 2;
								A526CamOrden = AV25CamOrdenCargos;
								AV33CamIdCAnt = AV23CamId;
								AV26Alias = "FUNATRCO" + StringUtil.Trim( StringUtil.Str( (decimal)(A18FunAId), 10, 0));
								A527CamTabla = "FUNATRCO " + AV26Alias + ",FUNATRVA FUNATRVAC" + StringUtil.Trim( StringUtil.Str( (decimal)(A18FunAId), 10, 0)) + ",CARGOSFU";
							}
							// The description row is always character type, with "Desc " added
							// before the attribute's description and AtrCDes as its column.
							// Statement 17 takes no help-text parameter.
							A524CamDes = "Desc " + A258FunADescri;
							A530CamTipo = "C";
							A532CamPLEdici = "";
							A529CamSumar = "";
							A528CamAtribut = StringUtil.Trim( AV26Alias) + ".AtrCDes";
							AV27Existe = "S";
							pr_default.execute(17, new Object[] {A525CamGrupo, A526CamOrden, A527CamTabla, A524CamDes, A530CamTipo, A532CamPLEdici, A529CamSumar, A528CamAtribut, A105CamId});
							pr_default.close(17);
							dsDefault.SmartCacheProvider.SetUpdated("Campos");
							break;
						}
						pr_default.close(16);
						if ( AV56GXLvl209 == 0 )
						{
							A105CamId = AV23CamId;
							pr_default.execute(18, new Object[] {A105CamId});
							pr_default.close(18);
							dsDefault.SmartCacheProvider.SetUpdated("Campos");
							if ( (pr_default.getStatus(18) == 1) )
							{
								context.Gx_err = 1;
								Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
							}
							else
							{
								context.Gx_err = 0;
								Gx_emsg = "";
							}
						}
					}
				}
				pr_default.readNext(12);
			}
			pr_default.close(12);
			GXt_char35 = "PLANLICEN";
			GXt_char34 = "FunAId";
			GXt_int36 = 0;
			// Reads a short FunAId into AV39FunAIdGrupoLicencia using the keys "PLANLICEN" and
			// "FunAId". getfunadescripcion then returns that attribute's description through an
			// out temporary, which is copied into AV38FunADescripcion.
			new pparln40(context ).execute( ref  GXt_char35, ref  GXt_char34, ref  GXt_int36, ref  AV39FunAIdGrupoLicencia) ;
			GXt_char35 = AV38FunADescripcion;
			new getfunadescripcion(context ).execute(  AV39FunAIdGrupoLicencia, out  GXt_char35) ;
			AV38FunADescripcion = GXt_char35;
			// Cursors 19, 21, 23 and 25 each rewrite the description of only their first row,
			// using AV38FunADescripcion. Each row is then written by the next statement number.
			pr_default.execute(19);
			while ( (pr_default.getStatus(19) != 101) )
			{
				A105CamId = P002F29_A105CamId[0];
				A524CamDes = P002F29_A524CamDes[0];
				A524CamDes = "Supervisa a " + StringUtil.Trim( AV38FunADescripcion);
				// The text is cut to its first 30 characters and trimmed. A short result such as
				// "Supervisa a Jefes" (17 characters) is kept whole; a longer one loses everything
				// after character 30.
				A524CamDes = StringUtil.Trim( StringUtil.Substring( A524CamDes, 1, 30));
				pr_default.execute(20, new Object[] {A524CamDes, A105CamId});
				pr_default.close(20);
				dsDefault.SmartCacheProvider.SetUpdated("Campos");
				break;
			}
			pr_default.close(19);
			pr_default.execute(21);
			while ( (pr_default.getStatus(21) != 101) )
			{
				A105CamId = P002F31_A105CamId[0];
				A524CamDes = P002F31_A524CamDes[0];
				A524CamDes = "Supervisa a descr " + StringUtil.Trim( AV38FunADescripcion);
				A524CamDes = StringUtil.Trim( StringUtil.Substring( A524CamDes, 1, 30));
				pr_default.execute(22, new Object[] {A524CamDes, A105CamId});
				pr_default.close(22);
				dsDefault.SmartCacheProvider.SetUpdated("Campos");
				break;
			}
			pr_default.close(21);
			pr_default.execute(23);
			while ( (pr_default.getStatus(23) != 101) )
			{
				A105CamId = P002F33_A105CamId[0];
				A524CamDes = P002F33_A524CamDes[0];
				A524CamDes = StringUtil.Trim( AV38FunADescripcion) + " superv por nro func";
				A524CamDes = StringUtil.Trim( StringUtil.Substring( A524CamDes, 1, 30));
				pr_default.execute(24, new Object[] {A524CamDes, A105CamId});
				pr_default.close(24);
				dsDefault.SmartCacheProvider.SetUpdated("Campos");
				break;
			}
			pr_default.close(23);
			pr_default.execute(25);
			while ( (pr_default.getStatus(25) != 101) )
			{
				A105CamId = P002F35_A105CamId[0];
				A524CamDes = P002F35_A524CamDes[0];
				A524CamDes = StringUtil.Trim( AV38FunADescripcion) + " superv por apell y nomb";
				A524CamDes = StringUtil.Trim( StringUtil.Substring( A524CamDes, 1, 30));
				pr_default.execute(26, new Object[] {A524CamDes, A105CamId});
				pr_default.close(26);
				dsDefault.SmartCacheProvider.SetUpdated("Campos");
				break;
			}
			pr_default.close(25);
			// Normal exit: commits and closes everything through cleanup() once all the writes are
			// done.
			cleanup();
		}

		/// <summary>
		/// Builds a numeric edit picture. It writes length − decimals − 1 "#" signs and then one
		/// "0". If decimals is not zero it adds "." and that many "0" signs. For length 7 and
		/// decimals 2 this gives "####0.00". For a length of 1 with no decimals it gives just "0".
		/// It only acts when FunATipo is "NU".
		/// </summary>
		protected void S111( )
		{
			/* 'CALCULA.EDICION' Routine */
			returnInSub = false;
			AV29CamPlEdicion = "";
			if ( StringUtil.StrCmp(A884FunATipo, "NU") == 0 )
			{
				AV28i = 1;
				// When length − decimals − 1 is zero or less, the loop adds nothing, and the
				// picture starts with a single "0".
				while ( AV28i <= AV30FunALongitud - AV31FunADecimales - 1 )
				{
					AV29CamPlEdicion = AV29CamPlEdicion + "#";
					AV28i = (short)(AV28i+1);
				}
				AV29CamPlEdicion = AV29CamPlEdicion + "0";
				if ( 0 != AV31FunADecimales )
				{
					AV29CamPlEdicion = AV29CamPlEdicion + ".";
					AV28i = 1;
					while ( AV28i <= AV31FunADecimales )
					{
						AV29CamPlEdicion = AV29CamPlEdicion + "0";
						AV28i = (short)(AV28i+1);
					}
				}
			}
		}

		/// <summary>
		/// Seeds the group-1 counter with the CamOrden of the first row cursor 27 returns. It
		/// leaves 0 when the cursor returns no row.
		/// </summary>
		protected void S121( )
		{
			/* 'CALC.ORDEN.FUNCIONARIOS' Routine */
			returnInSub = false;
			AV24CamOrdenFuncionarios = 0;
			pr_default.execute(27);
			while ( (pr_default.getStatus(27) != 101) )
			{
				A525CamGrupo = P002F37_A525CamGrupo[0];
				A105CamId = P002F37_A105CamId[0];
				A526CamOrden = P002F37_A526CamOrden[0];
				AV24CamOrdenFuncionarios = A526CamOrden;
				break;
			}
			pr_default.close(27);
		}

		/// <summary>
		/// Seeds the group-2 counter with the CamOrden of the first row cursor 28 returns. It
		/// leaves 0 when the cursor returns no row.
		/// </summary>
		protected void S131( )
		{
			/* 'CALC.ORDEN.CARGOS' Routine */
			returnInSub = false;
			AV25CamOrdenCargos = 0;
			pr_default.execute(28);
			while ( (pr_default.getStatus(28) != 101) )
			{
				A525CamGrupo = P002F38_A525CamGrupo[0];
				A105CamId = P002F38_A105CamId[0];
				A526CamOrden = P002F38_A526CamOrden[0];
				AV25CamOrdenCargos = A526CamOrden;
				break;
			}
			pr_default.close(28);
		}

		/// <summary>
		/// Commits every data store under this procedure's name. It closes connections only for a
		/// standalone instance, then exits through the base class.
		/// </summary>
		public override void cleanup( )
		{
			context.CommitDataStores("pactualizoetiquetas",pr_default);
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections();
			}
			base.ExitApp();
		}

		protected void CloseOpenCursors()
		{
		}

		/// <summary>
		/// Resets every working field to empty, so a reused instance starts clean. It also
		/// allocates the one-element buffers the provider writes each fetched row into.
		/// </summary>
		public override void initialize( )
		{
			AV8TxtImp1 = "";
			AV9TxtImp2 = "";
			AV10TxtImp3 = "";
			AV11TxtImp4 = "";
			AV12TxtImp5 = "";
			AV13TxtImp6 = "";
			AV16TxtImp7 = "";
			AV17TxtImp8 = "";
			AV18TxtImp9 = "";
			AV19TxtImp10 = "";
			AV20TxtImp11 = "";
			AV21TxtImp12 = "";
			GXt_char1 = "";
			GXt_char2 = "";
			GXt_char4 = "";
			GXt_char5 = "";
			GXt_char7 = "";
			GXt_char8 = "";
			GXt_char10 = "";
			GXt_char11 = "";
			GXt_char13 = "";
			GXt_char14 = "";
			GXt_char16 = "";
			GXt_char17 = "";
			GXt_char19 = "";
			GXt_char20 = "";
			GXt_char22 = "";
			GXt_char23 = "";
			GXt_char25 = "";
			GXt_char26 = "";
			GXt_char28 = "";
			GXt_char29 = "";
			GXt_char31 = "";
			GXt_char32 = "";
			A524CamDes = "";
			AV22TxtRefAux = "";
			scmdbuf = "";
			P002F14_A258FunADescri = new string[] {""} ;
			P002F14_A259FunATabla = new string[] {""} ;
			P002F14_A18FunAId = new short[1] ;
			P002F14_A884FunATipo = new string[] {""} ;
			P002F14_A257FunAAyuda = new string[] {""} ;
			P002F14_A881FunALongit = new short[1] ;
			P002F14_A880FunADecima = new short[1] ;
			P002F14_A1839FunACod = new string[] {""} ;
			P002F14_A879FunAClasif = new string[] {""} ;
			A258FunADescri = "";
			A259FunATabla = "";
			A884FunATipo = "";
			A257FunAAyuda = "";
			A1839FunACod = "";
			A879FunAClasif = "";
			AV27Existe = "";
			P002F21_A105CamId = new short[1] ;
			P002F21_A524CamDes = new string[] {""} ;
			P002F21_A525CamGrupo = new short[1] ;
			P002F21_A526CamOrden = new short[1] ;
			P002F21_A527CamTabla = new string[] {""} ;
			P002F21_A530CamTipo = new string[] {""} ;
			P002F21_A532CamPLEdici = new string[] {""} ;
			P002F21_A529CamSumar = new string[] {""} ;
			P002F21_A528CamAtribut = new string[] {""} ;
			P002F21_A531CamText = new string[] {""} ;
			A527CamTabla = "";
			A530CamTipo = "";
			A532CamPLEdici = "";
			A529CamSumar = "";
			A528CamAtribut = "";
			A531CamText = "";
			AV26Alias = "";
			AV29CamPlEdicion = "";
			Gx_emsg = "";
			P002F25_A105CamId = new short[1] ;
			P002F25_A525CamGrupo = new short[1] ;
			P002F25_A526CamOrden = new short[1] ;
			P002F25_A527CamTabla = new string[] {""} ;
			P002F25_A524CamDes = new string[] {""} ;
			P002F25_A530CamTipo = new string[] {""} ;
			P002F25_A532CamPLEdici = new string[] {""} ;
			P002F25_A529CamSumar = new string[] {""} ;
			P002F25_A528CamAtribut = new string[] {""} ;
			GXt_char34 = "";
			AV38FunADescripcion = "";
			GXt_char35 = "";
			P002F29_A105CamId = new short[1] ;
			P002F29_A524CamDes = new string[] {""} ;
			P002F31_A105CamId = new short[1] ;
			P002F31_A524CamDes = new string[] {""} ;
			P002F33_A105CamId = new short[1] ;
			P002F33_A524CamDes = new string[] {""} ;
			P002F35_A105CamId = new short[1] ;
			P002F35_A524CamDes = new string[] {""} ;
			P002F37_A525CamGrupo = new short[1] ;
			P002F37_A105CamId = new short[1] ;
			P002F37_A526CamOrden = new short[1] ;
			P002F38_A525CamGrupo = new short[1] ;
			P002F38_A105CamId = new short[1] ;
			P002F38_A526CamOrden = new short[1] ;
			// The outer array is indexed by statement number, 0 to 28. Statements that return rows
			// list their buffers in column order. Write-only statements, including 0–11, 14, 15,
			// 17, 18, 20, 22, 24 and 26, get an empty array.
			pr_default = new DataStoreProvider(context, new pactualizoetiquetas__default(),
				new Object[][] {
					new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					P002F14_A258FunADescri, P002F14_A259FunATabla, P002F14_A18FunAId, P002F14_A884FunATipo, P002F14_A257FunAAyuda, P002F14_A881FunALongit, P002F14_A880FunADecima, P002F14_A1839FunACod, P002F14_A879FunAClasif
					}
					, new Object[] {
					P002F21_A105CamId, P002F21_A524CamDes, P002F21_A525CamGrupo, P002F21_A526CamOrden, P002F21_A527CamTabla, P002F21_A530CamTipo, P002F21_A532CamPLEdici, P002F21_A529CamSumar, P002F21_A528CamAtribut, P002F21_A531CamText
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					P002F25_A105CamId, P002F25_A525CamGrupo, P002F25_A526CamOrden, P002F25_A527CamTabla, P002F25_A524CamDes, P002F25_A530CamTipo, P002F25_A532CamPLEdici, P002F25_A529CamSumar, P002F25_A528CamAtribut
					}
					, new Object[] {
					}
					, new Object[] {
					}
					, new Object[] {
					P002F29_A105CamId, P002F29_A524CamDes
					}
					, new Object[] {
					}
					, new Object[] {
					P002F31_A105CamId, P002F31_A524CamDes
					}
					, new Object[] {
					}
					, new Object[] {
					P002F33_A105CamId, P002F33_A524CamDes
					}
					, new Object[] {
					}
					, new Object[] {
					P002F35_A105CamId, P002F35_A524CamDes
					}
					, new Object[] {
					}
					, new Object[] {
					P002F37_A525CamGrupo, P002F37_A105CamId, P002F37_A526CamOrden
					}
					, new Object[] {
					P002F38_A525CamGrupo, P002F38_A105CamId, P002F38_A526CamOrden
					}
				}
			);
			// Clears the context error, so a run starts with no error from an earlier run.
			context.Gx_err = 0;
		}

		private short GXt_int3 ;
		private short GXt_int6 ;
		private short GXt_int9 ;
		private short GXt_int12 ;
		private short GXt_int15 ;
		private short GXt_int18 ;
		private short GXt_int21 ;
		private short GXt_int24 ;
		private short GXt_int27 ;
		private short GXt_int30 ;
		private short GXt_int33 ;
		/// <summary>
		/// The last key seen in each group, used to decide whether that group's order counter
		/// advances. It starts at the 9999 sentinel set before the main loop.
		/// </summary>
		private short AV32CamIdFAnt ;
		private short AV33CamIdCAnt ;
		private short A18FunAId ;
		private short A881FunALongit ;
		private short A880FunADecima ;
		private short AV23CamId ;
		private short AV30FunALongitud ;
		private short AV31FunADecimales ;
		/// <summary>
		/// Per-attempt found flag for cursor 13: 1 means a row was found and rewritten.
		/// </summary>
		private short AV55GXLvl135 ;
		private short A105CamId ;
		private short A525CamGrupo ;
		private short A526CamOrden ;
		/// <summary>
		/// Running CamOrden for group 1, seeded by S121. AV25CamOrdenCargos is the group-2 counter,
		/// seeded by S131.
		/// </summary>
		private short AV24CamOrdenFuncionarios ;
		private short AV25CamOrdenCargos ;
		/// <summary>
		/// Per-attempt found flag for cursor 16, for the +1000 description row.
		/// </summary>
		private short AV56GXLvl209 ;
		private short GXt_int36 ;
		private short AV39FunAIdGrupoLicencia ;
		private short AV28i ;
		private String AV8TxtImp1 ;
		private String AV9TxtImp2 ;
		private String AV10TxtImp3 ;
		private String AV11TxtImp4 ;
		private String AV12TxtImp5 ;
		private String AV13TxtImp6 ;
		private String AV16TxtImp7 ;
		private String AV17TxtImp8 ;
		private String AV18TxtImp9 ;
		private String AV19TxtImp10 ;
		private String AV20TxtImp11 ;
		private String AV21TxtImp12 ;
		private String GXt_char1 ;
		private String GXt_char2 ;
		private String GXt_char4 ;
		private String GXt_char5 ;
		private String GXt_char7 ;
		private String GXt_char8 ;
		private String GXt_char10 ;
		private String GXt_char11 ;
		private String GXt_char13 ;
		private String GXt_char14 ;
		private String GXt_char16 ;
		private String GXt_char17 ;
		private String GXt_char19 ;
		private String GXt_char20 ;
		private String GXt_char22 ;
		private String GXt_char23 ;
		private String GXt_char25 ;
		private String GXt_char26 ;
		private String GXt_char28 ;
		private String GXt_char29 ;
		private String GXt_char31 ;
		private String GXt_char32 ;
		private String A524CamDes ;
		private String AV22TxtRefAux ;
		private String scmdbuf ;
		private String A258FunADescri ;
		private String A259FunATabla ;
		private String A884FunATipo ;
		private String A257FunAAyuda ;
		private String A1839FunACod ;
		private String A879FunAClasif ;
		/// <summary>
		/// "N" keeps the current retry loop running; "S" is set after the row has been rewritten.
		/// </summary>
		private String AV27Existe ;
		private String A527CamTabla ;
		private String A530CamTipo ;
		private String A532CamPLEdici ;
		private String A529CamSumar ;
		private String A531CamText ;
		private String AV26Alias ;
		private String AV29CamPlEdicion ;
		private String Gx_emsg ;
		private String GXt_char34 ;
		private String AV38FunADescripcion ;
		private String GXt_char35 ;
		/// <summary>
		/// Reset to false by each subroutine; executePrivate checks it after each call to decide
		/// whether to clean up and return early.
		/// </summary>
		private bool returnInSub ;
		private String A528CamAtribut ;
		private IGxDataStore dsTELLAVIO_SIPS ;
		private IGxDataStore dsTELLAVIO_MASTER ;
		private IGxDataStore dsMaster ;
		private IGxDataStore dsDefault ;
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// Row buffers for cursor 12. The provider writes the current row's columns into element 0
		/// of each array.
		/// </summary>
		private String[] P002F14_A258FunADescri ;
		private String[] P002F14_A259FunATabla ;
		private short[] P002F14_A18FunAId ;
		private String[] P002F14_A884FunATipo ;
		private String[] P002F14_A257FunAAyuda ;
		private short[] P002F14_A881FunALongit ;
		private short[] P002F14_A880FunADecima ;
		private String[] P002F14_A1839FunACod ;
		private String[] P002F14_A879FunAClasif ;
		private short[] P002F21_A105CamId ;
		private String[] P002F21_A524CamDes ;
		private short[] P002F21_A525CamGrupo ;
		private short[] P002F21_A526CamOrden ;
		private String[] P002F21_A527CamTabla ;
		private String[] P002F21_A530CamTipo ;
		private String[] P002F21_A532CamPLEdici ;
		private String[] P002F21_A529CamSumar ;
		private String[] P002F21_A528CamAtribut ;
		private String[] P002F21_A531CamText ;
		private short[] P002F25_A105CamId ;
		private short[] P002F25_A525CamGrupo ;
		private short[] P002F25_A526CamOrden ;
		private String[] P002F25_A527CamTabla ;
		private String[] P002F25_A524CamDes ;
		private String[] P002F25_A530CamTipo ;
		private String[] P002F25_A532CamPLEdici ;
		private String[] P002F25_A529CamSumar ;
		private String[] P002F25_A528CamAtribut ;
		private short[] P002F29_A105CamId ;
		private String[] P002F29_A524CamDes ;
		private short[] P002F31_A105CamId ;
		private String[] P002F31_A524CamDes ;
		private short[] P002F33_A105CamId ;
		private String[] P002F33_A524CamDes ;
		private short[] P002F35_A105CamId ;
		private String[] P002F35_A524CamDes ;
		private short[] P002F37_A525CamGrupo ;
		private short[] P002F37_A105CamId ;
		private short[] P002F37_A526CamOrden ;
		private short[] P002F38_A525CamGrupo ;
		private short[] P002F38_A105CamId ;
		private short[] P002F38_A526CamOrden ;
	}
}
