/*
               File: SdtSDT_WSGetLicFun_OUT_MensajesItem
        Description: SDT_WSGetLicFun_OUT.MensajesItem
*/
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Structured data type SDT_WSGetLicFun_OUT.MensajesItem; its XML form (ToXml/FromXml) is the base
   /// type's: the root named below, one element per member.
   /// </summary>
   [XmlRoot(ElementName = "SDT_WSGetLicFun_OUT.MensajesItem" )]
   [XmlType(TypeName =  "SDT_WSGetLicFun_OUT.MensajesItem" , Namespace = "Gente" )]
   public class SdtSDT_WSGetLicFun_OUT_MensajesItem : GxUserType
   {
      public SdtSDT_WSGetLicFun_OUT_MensajesItem( )
      {
         /* Constructor for serialization */
         initialize();
      }

      public SdtSDT_WSGetLicFun_OUT_MensajesItem( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Mensaje
      {
         get { return gxTv_SdtSDT_WSGetLicFun_OUT_MensajesItem_Mensaje ; }
         set { gxTv_SdtSDT_WSGetLicFun_OUT_MensajesItem_Mensaje = value; }
      }

      public void initialize( )
      {
         gxTv_SdtSDT_WSGetLicFun_OUT_MensajesItem_Mensaje = "";
      }

      private string gxTv_SdtSDT_WSGetLicFun_OUT_MensajesItem_Mensaje ;
   }

}
