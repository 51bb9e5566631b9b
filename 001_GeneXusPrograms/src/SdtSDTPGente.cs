using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   [XmlRoot(ElementName = "SDTPGente" )]
   [XmlType(TypeName =  "SDTPGente" )]
   [Serializable]
   public class SdtSDTPGente : GxUserType
   {
      public SdtSDTPGente( )
      {
         /* Constructor for serialization */
         initialize();
      }

      public SdtSDTPGente( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      [  XmlElement( ElementName = "UsuNombre"   )]
      public string gxTpr_Usunombre
      {
         get {
            return gxTv_SdtSDTPGente_Usunombre ;
         }

         set {
            gxTv_SdtSDTPGente_Usunombre = value;
         }

      }

      [  XmlElement( ElementName = "UsuContrasenia"   )]
      public string gxTpr_Usucontrasenia
      {
         get {
            return gxTv_SdtSDTPGente_Usucontrasenia ;
         }

         set {
            gxTv_SdtSDTPGente_Usucontrasenia = value;
         }

      }

      [  XmlElement( ElementName = "Empresa"   )]
      public string gxTpr_Empresa
      {
         get {
            return gxTv_SdtSDTPGente_Empresa ;
         }

         set {
            gxTv_SdtSDTPGente_Empresa = value;
         }

      }

      [  XmlElement( ElementName = "Perfil"   )]
      public string gxTpr_Perfil
      {
         get {
            return gxTv_SdtSDTPGente_Perfil ;
         }

         set {
            gxTv_SdtSDTPGente_Perfil = value;
         }

      }

      [  XmlElement( ElementName = "Usuario"   )]
      public string gxTpr_Usuario
      {
         get {
            return gxTv_SdtSDTPGente_Usuario ;
         }

         set {
            gxTv_SdtSDTPGente_Usuario = value;
         }

      }

      public void initialize( )
      {
         gxTv_SdtSDTPGente_Usunombre = "";
         gxTv_SdtSDTPGente_Usucontrasenia = "";
         gxTv_SdtSDTPGente_Empresa = "";
         gxTv_SdtSDTPGente_Perfil = "";
         gxTv_SdtSDTPGente_Usuario = "";
         return  ;
      }

      protected string gxTv_SdtSDTPGente_Usunombre ;
      protected string gxTv_SdtSDTPGente_Usucontrasenia ;
      protected string gxTv_SdtSDTPGente_Empresa ;
      protected string gxTv_SdtSDTPGente_Perfil ;
      protected string gxTv_SdtSDTPGente_Usuario ;
   }

}
