using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
namespace GeneXus.Programs
{
	/// <summary>
	/// The data of the licensee-name record of table U: "A" builds UData from the version (4 digits) and
	/// the name, encoded with pencryp64; "D" decodes UData back into version and name.
	/// </summary>
	public class pmannuudata : GXProcedure
	{
		public pmannuudata( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( string aP0_modo ,
		                     ref short aP1_version ,
		                     ref string aP2_NomUsuario ,
		                     ref string aP3_UData )
		{
			if ( StringUtil.StrCmp(aP0_modo, "A") == 0 )
			{
				GXt_char1 = "";
				new pencryp64(context ).execute( StringUtil.Str( (decimal)(aP1_version), 4, 0) + StringUtil.Trim( aP2_NomUsuario), out  GXt_char1) ;
				aP3_UData = GXt_char1;
			}
			else if ( StringUtil.StrCmp(aP0_modo, "D") == 0 )
			{
				GXt_char1 = "";
				new pdecryp64(context ).execute( StringUtil.Trim( aP3_UData), out  GXt_char1) ;
				aP1_version = (short)(NumberUtil.Val( StringUtil.Substring( GXt_char1, 1, 4), "."));
				aP2_NomUsuario = StringUtil.Trim( StringUtil.Substring( GXt_char1, 5, 200));
			}
			ExitApp();
		}

		private string GXt_char1 ;
	}
}
