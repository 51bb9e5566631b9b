/*
 * Keeps strings in one static 999-slot array shared by all instances; indexes outside 0 to 998
 * throw.
 */
using System;

namespace RutinasNET
{
    public class A_Globales2
    {
        public void establece(int index, String valor)
        {
            globales[index ]=valor;
        }

        public String obtiene(int index)
        {
            return globales[index];
        }

        private static String [] globales=new String [999];
        


    
    }
}
