/*
               File: SdtSDT_WSGetLicFun_OUT_DatosItem
        Description: SDT_WSGetLicFun_OUT.DatosItem
*/
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Structured data type SDT_WSGetLicFun_OUT.DatosItem; its XML form (ToXml/FromXml) is the base
   /// type's: the root named below, one element per member.
   /// </summary>
   [XmlRoot(ElementName = "SDT_WSGetLicFun_OUT.DatosItem" )]
   [XmlType(TypeName =  "SDT_WSGetLicFun_OUT.DatosItem" , Namespace = "Gente" )]
   public class SdtSDT_WSGetLicFun_OUT_DatosItem : GxUserType
   {
      public SdtSDT_WSGetLicFun_OUT_DatosItem( )
      {
         /* Constructor for serialization */
         initialize();
      }

      public SdtSDT_WSGetLicFun_OUT_DatosItem( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public int gxTpr_Id
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Id ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Id = value; }
      }

      public string gxTpr_Nomape
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Nomape ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Nomape = value; }
      }

      public string gxTpr_Docnro
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Docnro ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Docnro = value; }
      }

      public string gxTpr_Lictipodes
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Lictipodes ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Lictipodes = value; }
      }

      public string gxTpr_Sexo
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Sexo ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Sexo = value; }
      }

      public DateTime gxTpr_Licfecinicio
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licfecinicio ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licfecinicio = value; }
      }

      public DateTime gxTpr_Licfecfin
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licfecfin ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licfecfin = value; }
      }

      public int gxTpr_Liccantdias
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Liccantdias ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Liccantdias = value; }
      }

      public string gxTpr_Licestado
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licestado ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licestado = value; }
      }

      public string gxTpr_Licobsfun
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licobsfun ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licobsfun = value; }
      }

      public string gxTpr_Licobssup
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licobssup ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licobssup = value; }
      }

      public void initialize( )
      {
         gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Id = 0;
         gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Nomape = "";
         gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Docnro = "";
         gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Lictipodes = "";
         gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Sexo = "";
         gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licfecinicio = DateTime.MinValue;
         gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licfecfin = DateTime.MinValue;
         gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Liccantdias = 0;
         gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licestado = "";
         gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licobsfun = "";
         gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licobssup = "";
      }

      private int gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Id ;
      private string gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Nomape ;
      private string gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Docnro ;
      private string gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Lictipodes ;
      private string gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Sexo ;
      private DateTime gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licfecinicio ;
      private DateTime gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licfecfin ;
      private int gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Liccantdias ;
      private string gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licestado ;
      private string gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licobsfun ;
      private string gxTv_SdtSDT_WSGetLicFun_OUT_DatosItem_Licobssup ;
   }

}
