/*
 * Row keyed by a nullable integer Id, with a name and a description; no logic.
 */
using System;

namespace net.ralbezo.spring.framework.core.dominio.dto
{
    /// <summary>
    /// Integer-keyed code/name row.
    /// </summary>
    public class DtoTablaEntero
    {
        public int? Id { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
    }
}
