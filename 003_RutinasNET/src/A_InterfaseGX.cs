namespace RutinasNET
{
    public class A_InterfaseGX
    {
        /// <summary>
        /// Every argument is passed by reference, so the generated procedure can change the
        /// caller's template, form and key/value arrays.
        /// </summary>
        public static void Call_Petique2(ref string InfEtPlantilla, ref string InfEtFormulario, ref string[] CamPlClave, ref string[] CamPlValor, ref string[] CamPlIzqDer)
        {
            GeneXus.Programs.petique2 petique2_aux = new GeneXus.Programs.petique2();
            
            petique2_aux.execute(ref InfEtPlantilla, ref InfEtFormulario, ref CamPlClave, ref CamPlValor, ref CamPlIzqDer);

        }

        /// <summary>
        /// Permite obtener los parametros del Afip
        /// </summary>
        /// <param name="ParTabla">Tabla Afip</param>
        /// <param name="ParParametro">Parametro (produccion/homologacion)</param>
        /// <param name="rutaE">ruta Certificado</param>
        /// <param name="ext">Extensión Certificado</param>
        /// <param name="ret">Retorno del proceso</param>
        public static void Call_Pparlb(string ParTabla, string ParParametro, out string rutaE, out string ext, out short ret)
        {
            GeneXus.Programs.pparlb pparlb_aux = new GeneXus.Programs.pparlb();
            pparlb_aux.execute(ParTabla, ParParametro, out rutaE, out ext, out ret);
        }



    }




}
