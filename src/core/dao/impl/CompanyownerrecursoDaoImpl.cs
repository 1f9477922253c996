/*
 * Data access for Companyownerrecurso rows; the generic base DAO does all the work, given the
 * entity type and the name "companyownerrecurso".
 */
using net.ralbezo.spring.core.dominio;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;

namespace net.ralbezo.spring.core.dao.impl
{
    public class CompanyownerrecursoDaoImpl : GenericoDaoImpl<Companyownerrecurso>
    {
        public CompanyownerrecursoDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "companyownerrecurso")
        {
        }
    }
}
