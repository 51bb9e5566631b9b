/*
               File: SdtSDT_WSGetLicFun_IN
        Description: SDT_WSGetLicFun_IN
*/
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Structured data type SDT_WSGetLicFun_IN; its XML form (ToXml/FromXml) is the base
   /// type's: the root named below, one element per member.
   /// </summary>
   [XmlRoot(ElementName = "SDT_WSGetLicFun_IN" )]
   [XmlType(TypeName =  "SDT_WSGetLicFun_IN" , Namespace = "Gente" )]
   public class SdtSDT_WSGetLicFun_IN : GxUserType
   {
      public SdtSDT_WSGetLicFun_IN( )
      {
         /* Constructor for serialization */
         initialize();
      }

      public SdtSDT_WSGetLicFun_IN( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public DateTime gxTpr_Fechainicial
      {
         get { return gxTv_SdtSDT_WSGetLicFun_IN_Fechainicial ; }
         set { gxTv_SdtSDT_WSGetLicFun_IN_Fechainicial = value; }
      }

      public DateTime gxTpr_Fechafinal
      {
         get { return gxTv_SdtSDT_WSGetLicFun_IN_Fechafinal ; }
         set { gxTv_SdtSDT_WSGetLicFun_IN_Fechafinal = value; }
      }

      public GxSimpleCollection<int> gxTpr_Funcionarios
      {
         get { return gxTv_SdtSDT_WSGetLicFun_IN_Funcionarios ; }
         set { gxTv_SdtSDT_WSGetLicFun_IN_Funcionarios = value; }
      }

      public GxSimpleCollection<string> gxTpr_Estados
      {
         get { return gxTv_SdtSDT_WSGetLicFun_IN_Estados ; }
         set { gxTv_SdtSDT_WSGetLicFun_IN_Estados = value; }
      }

      public void initialize( )
      {
         gxTv_SdtSDT_WSGetLicFun_IN_Fechainicial = DateTime.MinValue;
         gxTv_SdtSDT_WSGetLicFun_IN_Fechafinal = DateTime.MinValue;
         gxTv_SdtSDT_WSGetLicFun_IN_Funcionarios = new GxSimpleCollection<int>();
         gxTv_SdtSDT_WSGetLicFun_IN_Estados = new GxSimpleCollection<string>();
      }

      private DateTime gxTv_SdtSDT_WSGetLicFun_IN_Fechainicial ;
      private DateTime gxTv_SdtSDT_WSGetLicFun_IN_Fechafinal ;
      private GxSimpleCollection<int> gxTv_SdtSDT_WSGetLicFun_IN_Funcionarios ;
      private GxSimpleCollection<string> gxTv_SdtSDT_WSGetLicFun_IN_Estados ;
   }

}
