using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs
{
	/// <summary>
	/// The session identifier of a claimed seat: seat number and the seat's counter, e.g. seat 3 with
	/// counter 12 gives "0003-0012".
	/// </summary>
	public class prgcompident : GXProcedure
	{
		public prgcompident( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( short aP0_Numero ,
		                     short aP1_Diferenciador ,
		                     out string aP2_Identificador )
		{
			AV8Identificador = StringUtil.PadL( StringUtil.Trim( StringUtil.Str( (decimal)(aP0_Numero), 4, 0)), 4, "0") + "-" + StringUtil.PadL( StringUtil.Trim( StringUtil.Str( (decimal)(aP1_Diferenciador), 4, 0)), 4, "0");
			aP2_Identificador=this.AV8Identificador;
			ExitApp();
		}

		private string AV8Identificador ;
	}
}
