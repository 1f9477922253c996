/*
 * Plain data holder with four string fields and an optional fechaFin date, which stays null when
 * unset.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
#nullable disable

    public class DtoAcSucursal
    {
        public string sucursal { get; set; }
        public string descripcionlocal { get; set; }
        public string estado { get; set; }
        public string ultimousuario { get; set; }
        public DateTime? fechaFin { get; set; }
    }
}
