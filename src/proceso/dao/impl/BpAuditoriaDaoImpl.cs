/*
 * Reads audit entries and approved vacations one page at a time, and answers the code-and-name
 * lookups of the audit filters. Both paged lists take the same nine parameters from
 * parametrosFiltro. They run a count query and then a paged query with that shared list, copy the
 * columns by position into DtoAuditoria, and store the total and the rows on the paginacion object
 * they were given. Every reading method opens the inherited _reader, reads it to the end and calls
 * dispose, so this instance can only have one query open at a time.
 */
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.proceso.dominio;
using net.ralbezo.spring.proceso.dominio.filtro;
using net.ralbezo.spring.rrhh.dao.impl;

namespace net.ralbezo.spring.proceso.dao.impl
{
    /// <summary>
    /// Data access for audit entries (BP_AUDITORIA) and the lookups of the audit screens; the
    /// "bpauditoria" prefix names the queries of sql/bpauditoria.sql.
    /// </summary>
    public class BpAuditoriaDaoImpl : GenericoDaoImpl<BpAuditoria>
    {
        IServiceProvider servicioProveedor;

        public BpAuditoriaDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "bpauditoria")
        {
            this.servicioProveedor = _servicioProveedor;
        }

        /// <summary>
        /// Resolves EmpleadomastDaoImpl from the service provider on each call and returns its
        /// lookup of the person within the company.
        /// </summary>
        public DtoEmpleadoBasico obtenerDatosBasicosDelEmpleado(int idPersona, string compania)
        {
            return servicioProveedor.GetService<EmpleadomastDaoImpl>().obtenerInformacionPorIdPersona(idPersona, compania);
        }

        /// <summary>
        /// The next sequence of a process, function and person: one more than the greatest recorded.
        /// </summary>
        public int? generarIdSecuencia(string idProceso, string idFuncionalidad, int? idPersona)
        {
            // Max over a nullable column gives null when no row matches. Recorded sequences 1, 2
            // and 5 give 6, and no rows at all give 1.
            int? maximo = getCriteria().Where(a => a.IdProceso == idProceso && a.IdFuncionalidad == idFuncionalidad && a.IdPersona == idPersona)
                .Max(a => a.IdSecuencia);
            return (maximo ?? 0) + 1;
        }

        private List<ParametroPersistenciaGenerico> parametrosFiltro(FiltroPaginacionAuditoria filtro)
        {
            // Blank text filters and a zero or null person are sent as null rather than as an
            // empty code. The parameter names must match the ones the keyed queries use.
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            parametros.Add(new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.CADENA, UString.estaVacio(filtro.IdCompaniaSocio) ? null : filtro.IdCompaniaSocio));
            parametros.Add(new ParametroPersistenciaGenerico("p_proceso", ConstanteUtil.TipoDato.CADENA, UString.estaVacio(filtro.IdProceso) ? null : filtro.IdProceso));
            parametros.Add(new ParametroPersistenciaGenerico("p_funcionalidad", ConstanteUtil.TipoDato.CADENA, UString.estaVacio(filtro.IdFuncionalidad) ? null : filtro.IdFuncionalidad));
            parametros.Add(new ParametroPersistenciaGenerico("p_persona", ConstanteUtil.TipoDato.INT, UInteger.esCeroOrNulo(filtro.IdPersona) ? null : filtro.IdPersona));
            parametros.Add(new ParametroPersistenciaGenerico("p_periodo", ConstanteUtil.TipoDato.CADENA, UString.estaVacio(filtro.IdPeriodo) ? null : filtro.IdPeriodo));
            parametros.Add(new ParametroPersistenciaGenerico("p_tipoplanilla", ConstanteUtil.TipoDato.CADENA, UString.estaVacio(filtro.IdTipoPlanilla) ? null : filtro.IdTipoPlanilla));
            parametros.Add(new ParametroPersistenciaGenerico("p_sucursal", ConstanteUtil.TipoDato.CADENA, UString.estaVacio(filtro.IdSucursal) ? null : filtro.IdSucursal));
            // The two dates are always added, passed through the UFechaHora start-of-day and
            // end-of-day helpers, and not nulled here as the text filters are.
            parametros.Add(new ParametroPersistenciaGenerico("p_fecha_inicio", ConstanteUtil.TipoDato.DATE_TIME, UFechaHora.obtenerFechaHoraInicioDia(filtro.FechaInicio)));
            parametros.Add(new ParametroPersistenciaGenerico("p_fecha_fin", ConstanteUtil.TipoDato.DATE_TIME, UFechaHora.obtenerFechaHoraFinDia(filtro.FechaFin)));
            return parametros;
        }

        /// <summary>
        /// One page of audit entries. Columns of bpauditoria.listarPaginacion: 0 company, 1 process,
        /// 2 function, 3 period, 4 payroll, 5 employee (text) and 6 the date.
        /// </summary>
        public ParametroPaginacionGenerico listar(ParametroPaginacionGenerico paginacion, FiltroPaginacionAuditoria filtro)
        {
            List<ParametroPersistenciaGenerico> parametros = parametrosFiltro(filtro);
            List<DtoAuditoria> lista = new List<DtoAuditoria>();
            // The count runs first, with the same parameter list as the page query, so total is
            // the number of rows for the whole filter and not for this page.
            int total = contar("bpauditoria.listarContar", parametros);
            // _reader is an inherited field. Opening a query here replaces whatever it held, so
            // this loop must finish and dispose must run before another query starts.
            _reader = listarConPaginacion(paginacion, parametros, "bpauditoria.listarPaginacion");
            while (_reader.Read())
            {
                DtoAuditoria dto = new DtoAuditoria();
                // Columns are read by position. A NULL column leaves its property at its default,
                // and a column whose type differs from the getter makes the getter throw.
                if (!_reader.IsDBNull(0)) { dto.CompaniaSocioNombre = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.ProcesoNombre = _reader.GetString(1); }
                if (!_reader.IsDBNull(2)) { dto.FuncionalidadNombre = _reader.GetString(2); }
                if (!_reader.IsDBNull(3)) { dto.Periodo = _reader.GetString(3); }
                if (!_reader.IsDBNull(4)) { dto.planillaNombre = _reader.GetString(4); }
                if (!_reader.IsDBNull(5)) { dto.EmpleadoNombre = _reader.GetString(5); }
                if (!_reader.IsDBNull(6)) { dto.fecha = _reader.GetDateTime(6); }
                lista.Add(dto);
            }
            dispose();
            // The caller's own paginacion object is filled and returned, so no new result object
            // is built.
            paginacion.RegistroEncontrados = total;
            paginacion.ListaResultado = lista;
            return paginacion;
        }

        /// <summary>
        /// One page of approved vacations. Columns of bpauditoria.listarVacacionesPaginacion: 0 company,
        /// 1 employee, 2 payroll (text), 3 approval date, 4 start and 5 end date, 6 the advance flag (text).
        /// </summary>
        public ParametroPaginacionGenerico listarVacaciones(ParametroPaginacionGenerico paginacion, FiltroPaginacionAuditoria filtro)
        {
            List<ParametroPersistenciaGenerico> parametros = parametrosFiltro(filtro);
            List<DtoAuditoria> lista = new List<DtoAuditoria>();
            int total = contar("bpauditoria.listarVacacionesContar", parametros);
            _reader = listarConPaginacion(paginacion, parametros, "bpauditoria.listarVacacionesPaginacion");
            while (_reader.Read())
            {
                // The same DtoAuditoria shape is reused with a different column layout. Here fecha
                // is the approval date, and EmpleadoNombre comes from column 1 instead of column
                // 5.
                DtoAuditoria dto = new DtoAuditoria();
                if (!_reader.IsDBNull(0)) { dto.CompaniaSocioNombre = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.EmpleadoNombre = _reader.GetString(1); }
                if (!_reader.IsDBNull(2)) { dto.planillaNombre = _reader.GetString(2); }
                if (!_reader.IsDBNull(3)) { dto.fecha = _reader.GetDateTime(3); }
                if (!_reader.IsDBNull(4)) { dto.FechaVacInicio = _reader.GetDateTime(4); }
                if (!_reader.IsDBNull(5)) { dto.FechaVacFin = _reader.GetDateTime(5); }
                if (!_reader.IsDBNull(6)) { dto.Adelvacaciones = _reader.GetString(6); }
                lista.Add(dto);
            }
            // Releases the reader before the paginacion object is filled, as listar also does.
            dispose();
            paginacion.RegistroEncontrados = total;
            paginacion.ListaResultado = lista;
            return paginacion;
        }

        /// <summary>
        /// Code (0) and name (1) rows of a lookup query.
        /// </summary>
        private List<DtoTabla> listarTabla(string claveQuery)
        {
            // Lookups run with an empty parameter list, so they return every row the keyed query
            // yields.
            List<DtoTabla> lista = new List<DtoTabla>();
            _reader = listarPorQuery(claveQuery, new List<ParametroPersistenciaGenerico>());
            while (_reader.Read())
            {
                DtoTabla dto = new DtoTabla();
                if (!_reader.IsDBNull(0)) { dto.Codigo = _reader.GetString(0); }
                // Descripcion gets the same text as Nombre, and a NULL name leaves both empty.
                if (!_reader.IsDBNull(1)) { dto.Nombre = _reader.GetString(1); dto.Descripcion = dto.Nombre; }
                lista.Add(dto);
            }
            dispose();
            return lista;
        }

        public List<DtoTabla> listarPeriodoBoleta()
        {
            return listarTabla("bpauditoria.listarPeriodoBoleta");
        }

        public List<DtoTabla> listarCompaniasActivas()
        {
            return listarTabla("bpauditoria.listarCompaniasActivas");
        }

        public List<DtoPrTipoplanilla> listarPlanillas()
        {
            // Codigo and Nombre are renamed to the payroll DTO's fields, so a row with a NULL code
            // gives a null tipoplanilla.
            return listarTabla("bpauditoria.listarPlanillas")
                .Select(t => new DtoPrTipoplanilla { tipoplanilla = t.Codigo, descripcion = t.Nombre }).ToList();
        }

        public List<DtoAcSucursal> listarSucursales()
        {
            // Maps the lookup rows the same way, filling sucursal and descripcionlocal.
            return listarTabla("bpauditoria.listarSucursales")
                .Select(t => new DtoAcSucursal { sucursal = t.Codigo, descripcionlocal = t.Nombre }).ToList();
        }
    }
}
