/*
 * Mutable record of seven auto-properties with no logic; among its value types, only
 * ultimafechamodif can hold null.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    public class DtoPrTipoplanilla
    {
        public string tipoplanilla { get; set; }
        /// <summary>
        /// This is a non-nullable int, so an unset value reads as 0 rather than as missing.
        /// </summary>
        public int funcion { get; set; }
        public string descripcion { get; set; }
        public string titulodeboleta { get; set; }
        public string estado { get; set; }
        public string ultimousuario { get; set; }
        public DateTime? ultimafechamodif { get; set; }
    }
}
