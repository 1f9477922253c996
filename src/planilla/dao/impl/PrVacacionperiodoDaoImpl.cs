/*
 * Reads vacation periods for one employee and company, and that employee's profile, using LINQ
 * criteria on PrVacacionperiodo and named queries whose names begin with prsolicitudvacacion.
 * listarPorEmpleado runs a count query and a paged query with the same parameters, maps each row
 * of the shared _reader into a PrVacacionperiodo, and calls dispose() once the rows are read.
 * wfInitListarPorEmpleado loads the employee's periods and fetches the payment and usage rows of
 * the highest period through the two DAOs resolved in the constructor. It then prepares the
 * periods, recalculates their totals when the first one is flagged, and labels each with a year
 * range. obtenerInformacionPorIdPersona maps a wide single row into a DtoEmpleadoBasico.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using net.ralbezo.spring.planilla.dominio;
using static net.ralbezo.spring.framework.constante.ConstanteUtil;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.planilla.dto;
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.planilla.dao.impl
{
    public partial class PrVacacionperiodoDaoImpl : GenericoDaoImpl<PrVacacionperiodo>
    {
        /// <summary>
        /// Used by the constructor to resolve the two DAOs below.
        /// </summary>
        private IServiceProvider servicioProveedor = null;

        /// <summary>
        /// Both DAOs are used by wfInitListarPorEmpleado to read the payments and usages of the
        /// employee's highest period.
        /// </summary>
        private PrVacacionutilizacionDaoImpl prVacacionutilizacionDao;
        private PrVacacionpagoDaoImpl prVacacionpagoDao;

        /// <summary>
        /// The base receives the same name, prsolicitudvacacion, that begins each named query
        /// below, such as prsolicitudvacacion.listarHistorialHoyContar.
        /// </summary>
        public PrVacacionperiodoDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "prsolicitudvacacion")
        {
            servicioProveedor = _servicioProveedor;
            // GetService returns null for a type that is not registered, and
            // wfInitListarPorEmpleado would then have no DAO to call.
            prVacacionpagoDao = servicioProveedor.GetService<PrVacacionpagoDaoImpl>();
            prVacacionutilizacionDao = servicioProveedor.GetService<PrVacacionutilizacionDaoImpl>();
        }

        /// <summary>
        /// Flattens the composite key with obtenerArreglo and hands the array to the base lookup.
        /// </summary>
        public PrVacacionperiodo obtenerPorId(PrVacacionperiodoPk id)
        {
            return obtenerPorId(id.obtenerArreglo());
        }

        /// <summary>
        /// Builds the three-part key of employee, partner company and period number, then reuses
        /// the key overload.
        /// </summary>
        public PrVacacionperiodo obtenerPorId(Int32? empleado, String companiasocio, Int32? numeroperiodo)
        {
            return obtenerPorId(new PrVacacionperiodoPk(empleado, companiasocio, numeroperiodo));
        }


        public ParametroPaginacionGenerico listarPaginado(UsuarioActual usuarioActual, ParametroPaginacionGenerico paginacion, FiltroTabla filtro)
        {
            // A page of the whole table in key order; FiltroTabla carries no criteria.
            return paginar(getCriteria().OrderBy(p => p.Empleado).ThenBy(p => p.Companiasocio).ThenBy(p => p.Numeroperiodo), paginacion);
        }


        /// <summary>
        /// Returns the same paginacion it was given, filled in: RegistroEncontrados holds the total
        /// match count and ListaResultado holds only the current page.
        /// </summary>
        public ParametroPaginacionGenerico listarPorEmpleado(ParametroPaginacionGenerico paginacion, FiltroVacacionPeriodo filtro)
        {
            List<ParametroPersistenciaGenerico> parameters = new List<ParametroPersistenciaGenerico>();


            // An empty period becomes null, so the query receives null instead of an empty string;
            // the caller's filter object is changed by this step.
            if (filtro.periodo != null)
            {
                if (filtro.periodo == "")
                    filtro.periodo = null;
            }

            // The employee id is bound as INT64; company and period are bound as strings, and
            // period may be null after the step above.
            parameters.Add(new ParametroPersistenciaGenerico("p_id_empleado", TipoDato.INT64, filtro.idEmpleado));
            parameters.Add(new ParametroPersistenciaGenerico("p_id_compania", TipoDato.STRING, filtro.companiaSocio));
            parameters.Add(new ParametroPersistenciaGenerico("p_periodo", TipoDato.STRING, filtro.periodo));

            // Without a sort attribute the page is ordered by Numeroperiodo; this also changes the
            // caller's paginacion.
            if ((UString.estaVacio(paginacion.AtributoOrdenar)))
            {
                paginacion.AtributoOrdenar = "Numeroperiodo";
            }

            // The count uses the same parameters as the page query, so RegistroEncontrados reports
            // every matching row, not just those on this page.
            Int32 contadorRegistro = contar("prsolicitudvacacion.listarHistorialHoyContar", parameters);

            _reader = listarConPaginacion(paginacion, parameters, "prsolicitudvacacion.listarHistorialHoyPaginacion");
            List<PrVacacionperiodo> lista = new List<PrVacacionperiodo>();

            while (_reader.Read())
            {
                PrVacacionperiodo obj = new PrVacacionperiodo();

                // Columns are read by position 0 to 6, so their order must match the select of
                // listarHistorialHoyPaginacion; a null column leaves its property at the default.
                if (!(_reader.IsDBNull(0)))
                {
                    obj.auxPeriodo = _reader.GetString(0);
                }

                if (!(_reader.IsDBNull(1)))
                {
                    obj.Numeroperiodo = _reader.GetInt32(1);
                }

                if (!(_reader.IsDBNull(2)))
                {
                    obj.Mes = _reader.GetString(2);
                }

                if (!(_reader.IsDBNull(3)))
                {
                    // Columns 3, 4 and 6 are read as float and column 5 as double, each then cast
                    // to decimal, so each getter must suit that column's database type.
                    obj.Derecho = (decimal)_reader.GetFloat(3);
                }

                if (!(_reader.IsDBNull(4)))
                {
                    obj.Pendienteperiodoanterior = (decimal)_reader.GetFloat(4);
                }

                if (!(_reader.IsDBNull(5)))
                {
                    obj.Diasgozados = (decimal)_reader.GetDouble(5);
                }

                if (!(_reader.IsDBNull(6)))
                {
                    obj.Pendientes = (decimal)_reader.GetFloat(6);
                }


                lista.Add(obj);
            }
            // Called after the loop, once every row has been consumed from _reader.
            dispose();
            paginacion.RegistroEncontrados = contadorRegistro;
            // Re-sorts only the rows of this page, newest period first; for example, a page
            // holding periods 1, 2 and 3 comes back as 3, 2, 1.
            lista = lista.OrderByDescending(o => o.Numeroperiodo).ToList();
            paginacion.ListaResultado = lista;

            return paginacion;

        }

        /// <summary>
        /// PersonaCodigo must parse as an Int32, or Int32.Parse throws FormatException before any
        /// query runs.
        /// </summary>
        public List<PrVacacionperiodo> wfInitListarPorEmpleado(UsuarioActual usuarioActual)
        {
            int dias_Defecto = 0;
            String par_periododesdeDerecho = "999999";
            List<PrVacacionperiodo> listadwPeriodo =
                                listarVacacionPeriodo(Int32.Parse(usuarioActual.PersonaCodigo), usuarioActual.CompaniaCodigo);
            // The highest period number decides which payments and usages are loaded; with periods
            // 1, 2 and 3, only rows of period 3 are fetched.
            int periodoActual = Convert.ToInt32(listadwPeriodo.Max(x => x.Numeroperiodo));
            List<PrVacacionutilizacion> listadwUtilizacion = new List<PrVacacionutilizacion>();
            List<PrVacacionpago> listadwPago = new List<PrVacacionpago>();
            listadwPago = this.prVacacionpagoDao.listaPrVacacionPago(Int32.Parse(usuarioActual.PersonaCodigo), usuarioActual.CompaniaCodigo, periodoActual);
            listadwUtilizacion = this.prVacacionutilizacionDao.listarPrVacacionUtilizacion(Int32.Parse(usuarioActual.PersonaCodigo), usuarioActual.CompaniaCodigo, periodoActual);
            // Preparation runs after the payments and usages are fetched; the null check below
            // covers a null result.
            listadwPeriodo = wfPrepararPeriodos(usuarioActual, dias_Defecto, par_periododesdeDerecho, listadwPeriodo);
            if (listadwPeriodo != null)
            {
                // Totals are recalculated only when the first period in the list has winsertofila
                // above zero, so the list must hold at least one element here or the index throws.
                if (listadwPeriodo[0].winsertofila > 0)
                {
                    listadwPeriodo = wfActualizartotalesTodo(listadwPeriodo, Int32.Parse(usuarioActual.PersonaCodigo), listadwPago, listadwUtilizacion);
                }
                wfactualizarresumen(listadwPeriodo);
            }
            // A null list becomes an empty one, and the periods are then listed newest first.
            listadwPeriodo = (listadwPeriodo ?? new List<PrVacacionperiodo>()).OrderByDescending(o => o.Numeroperiodo).ToList();

            for (Int32 i = 0; i <= listadwPeriodo.Count() - 1; i++)
            {
                // The label is Ano followed by the next year; for example, Ano 2020 gives
                // 2020-2021. Ano must convert to an integer.
                listadwPeriodo[i].auxPeriodo = listadwPeriodo[i].Ano + "-" + (Convert.ToInt32(listadwPeriodo[i].Ano) + 1).ToString();
            }
            return listadwPeriodo;
        }

        private void wfactualizarresumen(
                     List<PrVacacionperiodo> listadwPeriodo)
        {
            if (listadwPeriodo.Count() > 0)
            {
            }
        }

        /// <summary>
        /// Sorts the periods oldest first and returns that sorted list; wfInitListarPorEmpleado
        /// puts them back to newest first at its end.
        /// </summary>
        private List<PrVacacionperiodo> wfActualizartotalesTodo(List<PrVacacionperiodo> listadwPeriodo, int empleado, List<PrVacacionpago> listadwPago, List<PrVacacionutilizacion> listadwUtilizacion)
        {
            listadwPeriodo = listadwPeriodo.OrderBy(x => x.Numeroperiodo).ToList();
            // Each pass calls wfActualizartotales with the whole sorted list and the current
            // period number, in ascending order, together with every payment and usage passed in.
            foreach (var item in listadwPeriodo.Select((v, i) => new { value = v, index = i }))
            {
                int i = item.index;
                PrVacacionperiodo dw_periodoactual = wfActualizartotales(listadwPeriodo, (int)listadwPeriodo[i].Numeroperiodo, empleado, listadwPago, listadwUtilizacion);
            }

            return listadwPeriodo;
        }


        /// <summary>
        /// Returns every period of one employee in one company, in no set order;
        /// wfInitListarPorEmpleado sorts the result itself.
        /// </summary>
        public List<PrVacacionperiodo> listarVacacionPeriodo(int empleado, string companiasocio)
        {
            var criteria = getCriteria();
            criteria = criteria.Where(p => p.Empleado == empleado);
            criteria = criteria.Where(p => p.Companiasocio == companiasocio);

            return criteria.ToList();


        }

        /// <summary>
        /// Returns null when the query yields no row; with several rows a new object is built on
        /// each pass, so the last row wins.
        /// </summary>
        public DtoEmpleadoBasico obtenerInformacionPorIdPersona(Int32? idPersona, string compania)
        {
            DtoEmpleadoBasico obj = null;

            // A blank or whitespace-only company is sent as null.
            if (string.IsNullOrWhiteSpace(compania))
            {
                compania = null;
            }

            List<ParametroPersistenciaGenerico> parameters = new List<ParametroPersistenciaGenerico>();
            parameters.Add(new ParametroPersistenciaGenerico("p_id_persona", TipoDato.INT64, idPersona));
            parameters.Add(new ParametroPersistenciaGenerico("p_compania", TipoDato.STRING, compania));

            _reader = listarPorQuery("prsolicitudvacacion.obtenerInformacionPorIdPersonaCompania", parameters);

            while (_reader.Read())
            {
                obj = new DtoEmpleadoBasico();
                // Columns are mapped by position and must match the select order of
                // obtenerInformacionPorIdPersonaCompania; a null column leaves its property unset.
                if (!(_reader.IsDBNull(0)))
                {
                    obj.CompaniaId = _reader.GetString(0);
                }
                if (!(_reader.IsDBNull(1)))
                {
                    obj.CompaniaNombre = _reader.GetString(1);
                }
                if (!(_reader.IsDBNull(2)))
                {
                    obj.PersonaId = _reader.GetInt32(2);
                }
                if (!(_reader.IsDBNull(3)))
                {
                    obj.PersonaNombre = _reader.GetString(3);
                }
                if (!(_reader.IsDBNull(4)))
                {
                    obj.Sexo = _reader.GetString(4);
                }
                if (!(_reader.IsDBNull(5)))
                {
                    obj.Documento = _reader.GetString(5);
                }
                if (!(_reader.IsDBNull(6)))
                {
                    obj.FechaIngreso = _reader.GetDateTime(6);
                }
                if (!(_reader.IsDBNull(7)))
                {
                    obj.FechaNacimiento = _reader.GetDateTime(7);
                }
                if (!(_reader.IsDBNull(8)))
                {
                    obj.CodigoUsuario = _reader.GetString(8);
                }
                if (!(_reader.IsDBNull(9)))
                {
                    obj.CargoId = _reader.GetString(9);
                }
                if (!(_reader.IsDBNull(10)))
                {
                    obj.CargoNombre = _reader.GetString(10);
                }
                if (!(_reader.IsDBNull(11)))
                {
                    obj.CentroCostosId = _reader.GetString(11);
                }
                if (!(_reader.IsDBNull(12)))
                {
                    obj.CentroCostosNombre = _reader.GetString(12);
                }
                if (!(_reader.IsDBNull(13)))
                {
                    obj.SucursalId = _reader.GetString(13);
                }
                if (!(_reader.IsDBNull(14)))
                {
                    obj.SucursalNombre = _reader.GetString(14);
                }
                if (!(_reader.IsDBNull(15)))
                {
                    obj.DeptoOrganizacionId = _reader.GetString(15);
                }
                if (!(_reader.IsDBNull(16)))
                {
                    obj.DeptoOrganizacionNombre = _reader.GetString(16);
                }
                if (!(_reader.IsDBNull(17)))
                {
                    obj.UnidadNegocioAsignadaId = _reader.GetString(17);
                }
                if (!(_reader.IsDBNull(18)))
                {
                    obj.UnidadNegocioAsignadaNombre = _reader.GetString(18);
                }
                if (!(_reader.IsDBNull(19)))
                {
                    obj.TipoPlanillaId = _reader.GetString(19);
                }
                if (!(_reader.IsDBNull(20)))
                {
                    obj.TipoPlanillaNombre = _reader.GetString(20);
                }
                if (!(_reader.IsDBNull(21)))
                {
                    obj.EstadoEmpleado = _reader.GetString(21);
                }
                if (!(_reader.IsDBNull(22)))
                {
                    obj.EstadoEmpleadoNombre = _reader.GetString(22);
                }
                if (!(_reader.IsDBNull(23)))
                {
                    obj.Personaant = _reader.GetString(23);
                }
                if (!(_reader.IsDBNull(24)))
                {
                    obj.PuestoEmpresaCodigo = _reader.GetInt32(24);
                }
                if (!(_reader.IsDBNull(25)))
                {
                    obj.PuestoEmpresaNombre = _reader.GetString(25);
                }

                // Column 26 is not read; mapping resumes at column 27.
                if (!(_reader.IsDBNull(27)))
                {
                    obj.TipoContratoNombre = _reader.GetString(27);
                }
                if (!(_reader.IsDBNull(28)))
                {
                    obj.FechaInicioContrato = _reader.GetDateTime(28);
                }
                if (!(_reader.IsDBNull(29)))
                {
                    obj.FechaFinContrato = _reader.GetDateTime(29);
                }
                if (!(_reader.IsDBNull(30)))
                {
                    obj.UnidadOperativaNombre = _reader.GetString(30);
                }
                if (!(_reader.IsDBNull(31)))
                {
                    obj.TipoHorario = _reader.GetInt32(31);
                }
                if (!(_reader.IsDBNull(32)))
                {
                    obj.nombreJefeDirecto = _reader.GetString(32);
                }
                if (!(_reader.IsDBNull(33)))
                {
                    obj.esAdministradorWeb = _reader.GetString(33);
                }

                if (!(_reader.IsDBNull(34)))
                {
                    obj.sueldoActual = _reader.GetDecimal(34);
                }
                if (!(_reader.IsDBNull(35)))
                {
                    obj.organigramaCodigo = _reader.GetInt32(35);
                }

                if (!(_reader.IsDBNull(36)))
                {
                    obj.organigramaDescripcion = _reader.GetString(36);
                }
            }
            // Releases the reader after the loop and before the object is returned.
            dispose();
            return obj;
        }
    }

}
