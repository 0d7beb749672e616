/*
 * Plain data class for one tracking point of a transfer: string keys, coordinates and timestamp,
 * and a DateTime entry date.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsTcsuivietransfert
    {
        public DateTime DATESAISIE { get; set; }
        public string ID_AGENCE { get; set; }
        public string ID_COMMUNE { get; set; }
        public string ID_DEVICE { get; set; }
        public string ID_TRANSFERTS { get; set; }
        /// <summary>
        /// Coordinates and the sequence number are strings, so they are not parsed or range-checked
        /// here.
        /// </summary>
        public string LATITUDE { get; set; }
        public string LONGITUDE { get; set; }
        public string NUMESEQUENCE { get; set; }
        public string ST_CODESTATUTSUIVIETRANSFERT { get; set; }
        /// <summary>
        /// TIMESTAMP is text, separate from the DateTime DATESAISIE.
        /// </summary>
        public string TIMESTAMP { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
