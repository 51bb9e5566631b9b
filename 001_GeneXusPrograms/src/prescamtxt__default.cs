/*
 * Defines two write statements on the Campos table. P00CG2 deletes every row, and P00CG3 inserts
 * one row from ten parameters. getCursors wraps both as UpdateCursor objects, at index 0 and index
 * 1. Running index 0 before index 1 leaves the table holding only the rows inserted afterwards.
 * setParameters passes binding to the base helper unchanged.
 */
using GeneXus;
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Programs;
using GeneXus.Procedure;
using GeneXus.Http;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using GeneXus.XML;
using GeneXus.Search;
using System.Xml.Xsl;
using GeneXus.Http.Client;
using System.Drawing.Drawing2D;
using Jayrock.Json;
namespace GeneXus.Programs {
public class prescamtxt__default : DataStoreHelperBase, IDataStoreHelper
{
   /// <summary>
   /// Static and filled on first use, so both definitions are shared across all instances.
   /// </summary>
   private static CursorDef[] def;

   public ICursor[] getCursors( )
   {
      cursorDefinitions( ) ;
      Cursor[] cursors = new Cursor[2];
      cursors[0] = new UpdateCursor(def[0]);
      cursors[1] = new UpdateCursor(def[1]);
      return cursors;
   }

   private void cursorDefinitions( )
   {
      if ( def == null )
      {
         Object[] prmP00CG2;
         // Empty because the DELETE has no WHERE clause and so binds nothing.
         prmP00CG2 = new Object[] {
         };
         Object[] prmP00CG3;
         // These ten ParDefs follow the column order of the INSERT. CamAtribut is the only Text
         // field, at 500. The others are fixed-length NChar or small Int16 values.
         prmP00CG3 = new Object[] {
         new ParDef("@CamId",GXType.Int16,3,0) ,
         new ParDef("@CamDes",GXType.NChar,50,0) ,
         new ParDef("@CamGrupo",GXType.Int16,2,0) ,
         new ParDef("@CamOrden",GXType.Int16,3,0) ,
         new ParDef("@CamTabla",GXType.NChar,200,0) ,
         new ParDef("@CamAtribut",GXType.Text,500,0) ,
         new ParDef("@CamSumar",GXType.NChar,1,0) ,
         new ParDef("@CamTipo",GXType.NChar,1,0) ,
         new ParDef("@CamText",GXType.NChar,250,0) ,
         new ParDef("@CamPLEdici",GXType.NChar,20,0)
         };
         def= new CursorDef[] {
             new CursorDef("P00CG2", "DELETE FROM [Campos] ", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP00CG2)
            ,new CursorDef("P00CG3", "INSERT INTO [Campos]([CamId], [CamDes], [CamGrupo], [CamOrden], [CamTabla], [CamAtribut], [CamSumar], [CamTipo], [CamText], [CamPLEdici]) VALUES(@CamId, @CamDes, @CamGrupo, @CamOrden, @CamTabla, @CamAtribut, @CamSumar, @CamTipo, @CamText, @CamPLEdici)", GxErrorMask.GX_NOMASK,prmP00CG3)
         };
      }
   }

   /// <summary>
   /// Left empty because neither statement returns rows to read.
   /// </summary>
   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
   }

   void IDataStoreHelper.setParameters( int cursor ,
                                        IFieldSetter stmt ,
                                        Object[] parms )
   {
      base.setParameters(cursor, stmt, parms);
   }

   public prescamtxt__default(  ) : base()
   {
   }

}

}
