/*
 * Defines two data-access classes, one for SyReporte and one for SyReportearchivo. Each passes
 * only its table name to GenericoDaoImpl and inherits all its behavior from that base.
 */
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.sistema.dominio;

namespace net.ralbezo.spring.sistema.dao.impl
{
    public class SyReporteDaoImpl : GenericoDaoImpl<SyReporte>
    {
        public SyReporteDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "syreporte")
        {
        }
    }

    public class SyReportearchivoDaoImpl : GenericoDaoImpl<SyReportearchivo>
    {
        public SyReportearchivoDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "syreportearchivo")
        {
        }
    }
}
