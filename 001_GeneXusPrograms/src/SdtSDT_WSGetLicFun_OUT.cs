/*
               File: SdtSDT_WSGetLicFun_OUT
        Description: SDT_WSGetLicFun_OUT
*/
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Structured data type SDT_WSGetLicFun_OUT; its XML form (ToXml/FromXml) is the base
   /// type's: the root named below, one element per member.
   /// </summary>
   [XmlRoot(ElementName = "SDT_WSGetLicFun_OUT" )]
   [XmlType(TypeName =  "SDT_WSGetLicFun_OUT" , Namespace = "Gente" )]
   public class SdtSDT_WSGetLicFun_OUT : GxUserType
   {
      public SdtSDT_WSGetLicFun_OUT( )
      {
         /* Constructor for serialization */
         initialize();
      }

      public SdtSDT_WSGetLicFun_OUT( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public GXBaseCollection<SdtSDT_WSGetLicFun_OUT_DatosItem> gxTpr_Datos
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_Datos ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_Datos = value; }
      }

      public GXBaseCollection<SdtSDT_WSGetLicFun_OUT_MensajesItem> gxTpr_Mensajes
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_Mensajes ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_Mensajes = value; }
      }

      public bool gxTpr_Error
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_Error ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_Error = value; }
      }

      public void initialize( )
      {
         gxTv_SdtSDT_WSGetLicFun_OUT_Datos = new GXBaseCollection<SdtSDT_WSGetLicFun_OUT_DatosItem>();
         gxTv_SdtSDT_WSGetLicFun_OUT_Mensajes = new GXBaseCollection<SdtSDT_WSGetLicFun_OUT_MensajesItem>();
         gxTv_SdtSDT_WSGetLicFun_OUT_Error = false;
      }

      private GXBaseCollection<SdtSDT_WSGetLicFun_OUT_DatosItem> gxTv_SdtSDT_WSGetLicFun_OUT_Datos ;
      private GXBaseCollection<SdtSDT_WSGetLicFun_OUT_MensajesItem> gxTv_SdtSDT_WSGetLicFun_OUT_Mensajes ;
      private bool gxTv_SdtSDT_WSGetLicFun_OUT_Error ;
   }

}
