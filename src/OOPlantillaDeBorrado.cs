/*
 * Keeps a fixed, shared table of seventeen category names, and per instance a selection flag and a
 * string value for each category. Both lookups find a category by its exact name and return the
 * entry at the same row.
 */
using System;

namespace OOMetaExtractor
{
    public class OOPlantillaDeBorrado
    {
        private const int NumeroDeTipos = 17;
        /// <summary>
        /// Row i here matches index i in seleccionado and valor. The second column is not read by
        /// the lookups below.
        /// </summary>
        public static string[,] tipos = new string[NumeroDeTipos, 2] {
            {"Aplicacion generadora del documento","True"},
            {"Asunto","True"},
            {"Bases de datos","False"},
            {"Descripcion","True"},
            {"Enlaces","False"},
            {"Emails","False"},
            {"Estadisticas","False"},
            {"Fechas","False"},
            {"Impresoras","False"},
            {"Informacion definida por el usuario","True"},
            {"Lenguaje","False"},
            {"Numero de ediciones","True"},
            {"Palabras clave","True"},
            {"Plantillas","False"},
            {"Tiempo de edicion","True"},
            {"Titulo","True"},
            {"Usuarios","True"} };
        /// <summary>
        /// Entries start false, and valor entries start null, until the caller sets them.
        /// </summary>
        public bool[] seleccionado = new bool[NumeroDeTipos];
        public string[] valor = new string[NumeroDeTipos];

        public bool estaSeleccionado(string tipo)
        {
            // The name must match exactly, case included; for example "Asunto" is row 1 and
            // returns seleccionado[1].
            for (int i = 0; i < tipos.GetLength(0); i++)
            {
                if (tipos[i, 0] == tipo)
                {
                    return seleccionado[i];
                }
            }
            // An unknown name throws instead of returning a default.
            throw new Exception("El tipo: " + tipo + " no existe en el vector de tipos");
        }

        public string obtenerValor(string tipo)
        {
            for (int i = 0; i < tipos.GetLength(0); i++)
            {
                if (tipos[i, 0] == tipo)
                {
                    return valor[i];
                }
            }
            throw new Exception("El tipo: " + tipo + " no existe en el vector de tipos");
        }
    }
}
