using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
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

      public string gxTpr_Usunombre
      {
         get {
            return gxTv_SdtSDTPGente_Usunombre ;
         }

         set {
            gxTv_SdtSDTPGente_Usunombre = value;
         }

      }

      public string gxTpr_Usucontrasenia
      {
         get {
            return gxTv_SdtSDTPGente_Usucontrasenia ;
         }

         set {
            gxTv_SdtSDTPGente_Usucontrasenia = value;
         }

      }

      public string gxTpr_Empresa
      {
         get {
            return gxTv_SdtSDTPGente_Empresa ;
         }

         set {
            gxTv_SdtSDTPGente_Empresa = value;
         }

      }

      public string gxTpr_Perfil
      {
         get {
            return gxTv_SdtSDTPGente_Perfil ;
         }

         set {
            gxTv_SdtSDTPGente_Perfil = value;
         }

      }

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
