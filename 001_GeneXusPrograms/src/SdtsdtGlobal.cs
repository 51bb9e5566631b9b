using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   [XmlRoot(ElementName = "sdtGlobal" )]
   [XmlType(TypeName =  "sdtGlobal" )]
   [Serializable]
   public class SdtsdtGlobal : GxUserType
   {
      public SdtsdtGlobal( )
      {
         /* Constructor for serialization */
         initialize();
      }

      public SdtsdtGlobal( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      [  XmlElement( ElementName = "Base"   )]
      public string gxTpr_Base
      {
         get {
            return gxTv_SdtsdtGlobal_Base ;
         }

         set {
            gxTv_SdtsdtGlobal_Base = value;
         }

      }

      [  XmlElement( ElementName = "Servidor"   )]
      public string gxTpr_Servidor
      {
         get {
            return gxTv_SdtsdtGlobal_Servidor ;
         }

         set {
            gxTv_SdtsdtGlobal_Servidor = value;
         }

      }

      [  XmlElement( ElementName = "UsuarioBD"   )]
      public string gxTpr_Usuariobd
      {
         get {
            return gxTv_SdtsdtGlobal_Usuariobd ;
         }

         set {
            gxTv_SdtsdtGlobal_Usuariobd = value;
         }

      }

      [  XmlElement( ElementName = "ContraseniaBD"   )]
      public string gxTpr_Contraseniabd
      {
         get {
            return gxTv_SdtsdtGlobal_Contraseniabd ;
         }

         set {
            gxTv_SdtsdtGlobal_Contraseniabd = value;
         }

      }

      [  XmlElement( ElementName = "UsuNombre"   )]
      public string gxTpr_Usunombre
      {
         get {
            return gxTv_SdtsdtGlobal_Usunombre ;
         }

         set {
            gxTv_SdtsdtGlobal_Usunombre = value;
         }

      }

      [  XmlElement( ElementName = "UsuContra"   )]
      public string gxTpr_Usucontra
      {
         get {
            return gxTv_SdtsdtGlobal_Usucontra ;
         }

         set {
            gxTv_SdtsdtGlobal_Usucontra = value;
         }

      }

      [  XmlElement( ElementName = "Permisos"   )]
      public string gxTpr_Permisos
      {
         get {
            return gxTv_SdtsdtGlobal_Permisos ;
         }

         set {
            gxTv_SdtsdtGlobal_Permisos = value;
         }

      }

      [  XmlElement( ElementName = "PrfClave"   )]
      public string gxTpr_Prfclave
      {
         get {
            return gxTv_SdtsdtGlobal_Prfclave ;
         }

         set {
            gxTv_SdtsdtGlobal_Prfclave = value;
         }

      }

      [  XmlElement( ElementName = "PrfCorrelativo"   )]
      public short gxTpr_Prfcorrelativo
      {
         get {
            return gxTv_SdtsdtGlobal_Prfcorrelativo ;
         }

         set {
            gxTv_SdtsdtGlobal_Prfcorrelativo = value;
         }

      }

      [  XmlElement( ElementName = "Empresa"   )]
      public string gxTpr_Empresa
      {
         get {
            return gxTv_SdtsdtGlobal_Empresa ;
         }

         set {
            gxTv_SdtsdtGlobal_Empresa = value;
         }

      }

      [  XmlElement( ElementName = "Version"   )]
      public decimal gxTpr_Version
      {
         get {
            return gxTv_SdtsdtGlobal_Version ;
         }

         set {
            gxTv_SdtsdtGlobal_Version = value;
         }

      }

      [  XmlElement( ElementName = "VersionPrg"   )]
      public string gxTpr_Versionprg
      {
         get {
            return gxTv_SdtsdtGlobal_Versionprg ;
         }

         set {
            gxTv_SdtsdtGlobal_Versionprg = value;
         }

      }

      [  XmlElement( ElementName = "VersionSQLServer"   )]
      public string gxTpr_Versionsqlserver
      {
         get {
            return gxTv_SdtsdtGlobal_Versionsqlserver ;
         }

         set {
            gxTv_SdtsdtGlobal_Versionsqlserver = value;
         }

      }

      [  XmlElement( ElementName = "Identificador"   )]
      public string gxTpr_Identificador
      {
         get {
            return gxTv_SdtsdtGlobal_Identificador ;
         }

         set {
            gxTv_SdtsdtGlobal_Identificador = value;
         }

      }

      [  XmlElement( ElementName = "Educativa"   )]
      public short gxTpr_Educativa
      {
         get {
            return gxTv_SdtsdtGlobal_Educativa ;
         }

         set {
            gxTv_SdtsdtGlobal_Educativa = value;
         }

      }

      [  XmlElement( ElementName = "RGFichaFuncional"   )]
      public bool gxTpr_Rgfichafuncional
      {
         get {
            return gxTv_SdtsdtGlobal_Rgfichafuncional ;
         }

         set {
            gxTv_SdtsdtGlobal_Rgfichafuncional = value;
         }

      }

      [  XmlElement( ElementName = "RGEvalDesempenio"   )]
      public bool gxTpr_Rgevaldesempenio
      {
         get {
            return gxTv_SdtsdtGlobal_Rgevaldesempenio ;
         }

         set {
            gxTv_SdtsdtGlobal_Rgevaldesempenio = value;
         }

      }

      [  XmlElement( ElementName = "RGDescCargos"   )]
      public bool gxTpr_Rgdesccargos
      {
         get {
            return gxTv_SdtsdtGlobal_Rgdesccargos ;
         }

         set {
            gxTv_SdtsdtGlobal_Rgdesccargos = value;
         }

      }

      [  XmlElement( ElementName = "IngresoFrontApp"   )]
      public bool gxTpr_Ingresofrontapp
      {
         get {
            return gxTv_SdtsdtGlobal_Ingresofrontapp ;
         }

         set {
            gxTv_SdtsdtGlobal_Ingresofrontapp = value;
         }

      }

      public void initialize( )
      {
         gxTv_SdtsdtGlobal_Base = "";
         gxTv_SdtsdtGlobal_Servidor = "";
         gxTv_SdtsdtGlobal_Usuariobd = "";
         gxTv_SdtsdtGlobal_Contraseniabd = "";
         gxTv_SdtsdtGlobal_Usunombre = "";
         gxTv_SdtsdtGlobal_Usucontra = "";
         gxTv_SdtsdtGlobal_Permisos = "";
         gxTv_SdtsdtGlobal_Prfclave = "";
         gxTv_SdtsdtGlobal_Prfcorrelativo = 0;
         gxTv_SdtsdtGlobal_Empresa = "";
         gxTv_SdtsdtGlobal_Version = 0;
         gxTv_SdtsdtGlobal_Versionprg = "";
         gxTv_SdtsdtGlobal_Versionsqlserver = "";
         gxTv_SdtsdtGlobal_Identificador = "";
         gxTv_SdtsdtGlobal_Educativa = 0;
         gxTv_SdtsdtGlobal_Rgfichafuncional = false;
         gxTv_SdtsdtGlobal_Rgevaldesempenio = false;
         gxTv_SdtsdtGlobal_Rgdesccargos = false;
         gxTv_SdtsdtGlobal_Ingresofrontapp = false;
         return  ;
      }

      protected string gxTv_SdtsdtGlobal_Base ;
      protected string gxTv_SdtsdtGlobal_Servidor ;
      protected string gxTv_SdtsdtGlobal_Usuariobd ;
      protected string gxTv_SdtsdtGlobal_Contraseniabd ;
      protected string gxTv_SdtsdtGlobal_Usunombre ;
      protected string gxTv_SdtsdtGlobal_Usucontra ;
      protected string gxTv_SdtsdtGlobal_Permisos ;
      protected string gxTv_SdtsdtGlobal_Prfclave ;
      protected short gxTv_SdtsdtGlobal_Prfcorrelativo ;
      protected string gxTv_SdtsdtGlobal_Empresa ;
      protected decimal gxTv_SdtsdtGlobal_Version ;
      protected string gxTv_SdtsdtGlobal_Versionprg ;
      protected string gxTv_SdtsdtGlobal_Versionsqlserver ;
      protected string gxTv_SdtsdtGlobal_Identificador ;
      protected short gxTv_SdtsdtGlobal_Educativa ;
      protected bool gxTv_SdtsdtGlobal_Rgfichafuncional ;
      protected bool gxTv_SdtsdtGlobal_Rgevaldesempenio ;
      protected bool gxTv_SdtsdtGlobal_Rgdesccargos ;
      protected bool gxTv_SdtsdtGlobal_Ingresofrontapp ;
   }

}
