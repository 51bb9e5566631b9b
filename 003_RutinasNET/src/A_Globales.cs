/*
 * Holds settings shared across the whole process as public static string fields that any code in
 * the assembly can read or overwrite. The class assigns none of them, so each one is null until a
 * caller sets it. Every value is stored as a string, even where the name suggests a date, a number
 * or a flag. Readers must parse or compare these values themselves.
 */
namespace RutinasNET
{
    public class A_Globales
    {
        public static string servidor;
        public static string usuarioBD;
        public static string contraseniaBD;
        public static string baseDatos;
        public static string baseCotizaciones;
        public static string baseTELLAVIO_MASTER;
        public static string baseUcfe;
        public static string usuario;
        public static string contrasenia;
        public static string perfil;
        public static string permisos;
        public static string prfCorrelativo;
        public static string terId;
        public static string acdmc;
        public static string versionMercado;
        public static string versionReqBD;
        public static string versionSQLServer;
        public static string version;
        public static string empresa;

        public static string RegA;
        public static string Identificador;

        public static string trazabilidadInstalada;
        public static string eFactInstalada;
        public static string eFactModalidad;
        public static string eFactura;
        public static string trazabilidad;

        public static string abonados;
        public static string escalas;
        /// <summary>
        /// These date-named values are plain strings, so their format is whatever the assigning
        /// code wrote. Comparing them as strings orders them correctly only if that format sorts
        /// the way a date does.
        /// </summary>
        public static string fecInicial;        
        public static string fecUltMov;
        public static string fecCierre;
        public static string fidModalidad;
        /// <summary>
        /// These are kept as strings and must be parsed before any day arithmetic; a null or
        /// non-numeric value fails at that parse.
        /// </summary>
        public static string diasAtras;
        public static string diasAdelante;
        public static string uniDIsLP;
        public static string aboPreId;
        public static string cajId;
        public static string cierraMER;


        public static string BC_MonId;
        public static string BC_CabFec;
        public static string BC_InfCotEqui;
        public static string BC_Cotiz;
        public static string MonIdHabitual;

        /// <summary>
        /// Each of these repeats a field above with an Ori suffix. The class never copies between
        /// the two sets, so callers must keep them in step.
        /// </summary>
        public static string usuarioOri;
        public static string contraseniaOri;
        public static string perfilOri;
        public static string permisosOri;
        public static string prfCorrelativoOri;

        public static string usuarioAutLimCred;
        public static string ctrlTPr_ArtIdAnt;

        public static string grabaLog;
        public static string IgnoraCtrlRespAuto;
        public static string mesMovimientos;
        
        public static string modulosInstalados;
    }
}
