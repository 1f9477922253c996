using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.planilla.dominio;

namespace net.ralbezo.spring.planilla.dao.impl
{
    public class PrCalendarioferiadosDaoImpl : GenericoDaoImpl<PrCalendarioferiados>
    {
        public PrCalendarioferiadosDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "prcalendarioferiados")
        {
        }

        /// <summary>
        /// The holiday of that day (Fechamesdia "ddMMyyyy"), or null when it is none.
        /// </summary>
        public PrCalendarioferiados obtenerPorId(PrCalendarioferiadosPk pk)
        {
            return obtenerPorId(pk.obtenerArreglo());
        }
    }
}
