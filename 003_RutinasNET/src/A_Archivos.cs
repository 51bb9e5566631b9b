//Este programa tiene por objeto efectuar
//utilidades de archivos.

namespace RutinasNET
{
    /// <summary>
    /// This class holds no members.
    /// </summary>
    public class A_Archivos
    {
    }
}
