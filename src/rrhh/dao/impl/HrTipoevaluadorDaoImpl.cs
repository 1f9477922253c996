/*
 * Data access for HrTipoevaluador entities, bound to the "hrtipoevaluador" name. All query and
 * persistence behavior comes from the generic base DAO, and the class only stores the given
 * service provider.
 */
using System;
using System.Data.Common;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;

namespace net.ralbezo.spring.rrhh.dao.impl;

public class HrTipoevaluadorDaoImpl : GenericoDaoImpl<HrTipoevaluador>
{
    private IServiceProvider servicioProveedor;

    public HrTipoevaluadorDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context,
        "hrtipoevaluador")
    {
        servicioProveedor = _servicioProveedor;
    }
}
