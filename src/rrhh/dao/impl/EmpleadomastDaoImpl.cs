/*
 * Data access for employee master records and for the lookup data that employee screens need:
 * names of places, study centers, courses, academic grades, languages and AFP codes, application
 * parameters, miscellaneous codes, payroll types, centers and areas. Keyed employee lookups go
 * through the inherited primary-key search or the criteria query from GenericoDaoImpl. Every other
 * method follows one pattern: build a list of ParametroPersistenciaGenerico, run a named query
 * through listarPorQuery, read the inherited _reader by column position, call dispose(), and
 * return a single value, a DTO or a list. Because each query overwrites the shared _reader field,
 * calls on one instance must not interleave.
 */
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Data;
using System.Data.Common;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using System.Linq;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using DbType = net.ralbezo.spring.framework.constante.ConstanteUtil.TipoDato;
using net.ralbezo.spring.core.dominio.dto;
using net.ralbezo.spring.framework.web.dao;
using static net.ralbezo.spring.framework.core.dominio.MensajeUsuario;
using net.ralbezo.spring.framework.core.dominio.filtro;
using net.ralbezo.spring.core.dominio;
using net.ralbezo.spring.core.dao;
using net.ralbezo.spring.framework.core.dominio.dto;
using net.ralbezo.spring.framework.constante;

namespace net.ralbezo.spring.rrhh.dao.impl
{

    public class EmpleadomastDaoImpl : GenericoDaoImpl<Empleadomast>
	{
        /// <summary>
        /// Holds the IServiceProvider given to the constructor.
        /// </summary>
        private IServiceProvider servicioProveedor;

        /// <summary>
        /// Passes the shared context and the fixed name "empleadomast" to GenericoDaoImpl, which
        /// provides obtenerPorId, getCriteria, listarPorQuery, _reader and dispose.
        /// </summary>
        public EmpleadomastDaoImpl(GenericoDbContext context,IServiceProvider _servicioProveedor) : base(context, "empleadomast") 
		{
            servicioProveedor = _servicioProveedor;
        }

        /// <summary>
        /// Metodo que devuelve un objeto Empleadomast con el id proporcionado
        /// </summary>
        /// <param name="id">Id del empleadomast buscado</param>
        /// <returns> Objeto Empleadomast</returns>
        public Empleadomast obtenerPorId(EmpleadomastPk id)
        {
            // The composite key is turned into an array by obtenerArreglo and handed to the
            // inherited lookup, which returns the entity for that key.
            return obtenerPorId(id.obtenerArreglo());
        }

		public Empleadomast obtenerPorId(int? empleado, string companiasocio)
		{
			// Convenience overload: wraps employee number and company in an EmpleadomastPk, then
			// goes through the composite-key overload above, so both paths reach the same
			// inherited lookup.
			return obtenerPorId(new EmpleadomastPk(empleado, companiasocio));
		}

		/// <summary>
		/// Builds a DtoEmpleadoBasico for a person in a company from one named query. Returns null
		/// when the query yields no rows; if it yields several, each row replaces the DTO and the
		/// last one is returned.
		/// </summary>
		public DtoEmpleadoBasico obtenerInformacionPorIdPersona(int? idPersona, string compania)
		{
			DtoEmpleadoBasico dtoEmpleadoBasico = null;
			// An empty company string is sent to the query as null rather than as an empty value.
			if (UString.estaVacio(compania))
			{
				compania = null;
			}

			List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
			// The person id is sent as EnteroPresicion18, and the company as Cadena, possibly
			// null.
			parametros.Add(new ParametroPersistenciaGenerico("p_id_persona",
			   DbType.EnteroPresicion18, idPersona));
			parametros.Add(new ParametroPersistenciaGenerico("p_compania",
			   DbType.Cadena, compania));

			_reader = listarPorQuery("empleadomast.obtenerInformacionPorIdPersonaCompania", parametros);

			// Columns are read by position, so the query's select list must keep this order; a
			// shift in the query changes which property each value lands in and can make the typed
			// Get calls throw. Positions 0 to 25 and 27 to 36 are read here.
			while (_reader.Read())
			{

				// A new DTO is created for each row, so fields that are NULL in the last row stay
				// unset even if earlier rows had values.
				dtoEmpleadoBasico = new DtoEmpleadoBasico();
				if (!_reader.IsDBNull(0)) { dtoEmpleadoBasico.CompaniaId= _reader.GetString(0); }
				if (!_reader.IsDBNull(1)) { dtoEmpleadoBasico.CompaniaNombre = _reader.GetString(1); }
				// PersonaId, PuestoEmpresaCodigo, TipoHorario and organigramaCodigo are read with
				// GetInt32, so the query must return these as 32-bit integers.
				if (!_reader.IsDBNull(2)) { dtoEmpleadoBasico.PersonaId = _reader.GetInt32(2); }
				if (!_reader.IsDBNull(3)) { dtoEmpleadoBasico.PersonaNombre = _reader.GetString(3); }
                if (!_reader.IsDBNull(4)) { dtoEmpleadoBasico.Sexo = _reader.GetString(4); }
                if (!_reader.IsDBNull(5)) { dtoEmpleadoBasico.Documento = _reader.GetString(5); }
                if (!_reader.IsDBNull(6)) { dtoEmpleadoBasico.FechaIngreso = _reader.GetDateTime(6); }
                if (!_reader.IsDBNull(7)) { dtoEmpleadoBasico.FechaNacimiento = _reader.GetDateTime(7); }
                if (!_reader.IsDBNull(8)) { dtoEmpleadoBasico.CodigoUsuario = _reader.GetString(8); }
				if (!_reader.IsDBNull(9)) { dtoEmpleadoBasico.CargoId = _reader.GetString(9); }
				if (!_reader.IsDBNull(10)) { dtoEmpleadoBasico.CargoNombre = _reader.GetString(10); }
				if (!_reader.IsDBNull(11)) { dtoEmpleadoBasico.CentroCostosId = _reader.GetString(11); }
				if (!_reader.IsDBNull(12)) { dtoEmpleadoBasico.CentroCostosNombre = _reader.GetString(12); }
				if (!_reader.IsDBNull(13)) { dtoEmpleadoBasico.SucursalId = _reader.GetString(13); }
				if (!_reader.IsDBNull(14)) { dtoEmpleadoBasico.SucursalNombre = _reader.GetString(14); }
				if (!_reader.IsDBNull(15)) { dtoEmpleadoBasico.DeptoOrganizacionId = _reader.GetString(15); }
				if (!_reader.IsDBNull(16)) { dtoEmpleadoBasico.DeptoOrganizacionNombre = _reader.GetString(16); }
				if (!_reader.IsDBNull(17)) { dtoEmpleadoBasico.UnidadNegocioAsignadaId = _reader.GetString(17); }
				if (!_reader.IsDBNull(18)) { dtoEmpleadoBasico.UnidadNegocioAsignadaNombre = _reader.GetString(18); }
				if (!_reader.IsDBNull(19)) { dtoEmpleadoBasico.TipoPlanillaId = _reader.GetString(19); }
				if (!_reader.IsDBNull(20)) { dtoEmpleadoBasico.TipoPlanillaNombre = _reader.GetString(20); }
				if (!_reader.IsDBNull(21)) { dtoEmpleadoBasico.EstadoEmpleado = _reader.GetString(21); }
				if (!_reader.IsDBNull(22)) { dtoEmpleadoBasico.EstadoEmpleadoNombre = _reader.GetString(22); }
				if (!_reader.IsDBNull(23)) { dtoEmpleadoBasico.Personaant  = _reader.GetString(23); }
				if (!_reader.IsDBNull(24)) { dtoEmpleadoBasico.PuestoEmpresaCodigo = _reader.GetInt32(24); }
				if (!_reader.IsDBNull(25)) { dtoEmpleadoBasico.PuestoEmpresaNombre = _reader.GetString(25); }
                if (!_reader.IsDBNull(27)) { dtoEmpleadoBasico.TipoContratoNombre = _reader.GetString(27); }
                if (!_reader.IsDBNull(28)) { dtoEmpleadoBasico.FechaInicioContrato = _reader.GetDateTime(28); }
                if (!_reader.IsDBNull(29)) { dtoEmpleadoBasico.FechaFinContrato = _reader.GetDateTime(29); }
                if (!_reader.IsDBNull(30)) { dtoEmpleadoBasico.UnidadOperativaNombre = _reader.GetString(30); }
				if(!_reader.IsDBNull(31)) { dtoEmpleadoBasico.TipoHorario  = _reader.GetInt32(31); }
				if(!_reader.IsDBNull(32)) { dtoEmpleadoBasico.nombreJefeDirecto  = _reader.GetString(32); }
				if(!_reader.IsDBNull(33)) { dtoEmpleadoBasico.esAdministradorWeb  = _reader.GetString(33);}
				// The current salary is read with GetDecimal; the column must come back as a
				// decimal type.
				if (!_reader.IsDBNull(34)) { dtoEmpleadoBasico.sueldoActual = _reader.GetDecimal(34);}
				if (!_reader.IsDBNull(35)) { dtoEmpleadoBasico.organigramaCodigo = _reader.GetInt32(35);}
				if (!_reader.IsDBNull(36)) { dtoEmpleadoBasico.organigramaDescripcion = _reader.GetString(36);}

				
            }

			// Runs after the loop has read every row and before the result is returned, so the
			// reader is finished with before the method exits.
			dispose();

			return dtoEmpleadoBasico;
		}
		/// <summary>
		/// Accepts the current user, paging parameters and a table filter, and returns null for any
		/// input.
		/// </summary>
		public ParametroPaginacionGenerico listarPaginado(UsuarioActual usuarioActual,ParametroPaginacionGenerico paginacion,
				FiltroTabla filtro)
		{
			return null;
		}

		/// <summary>
		/// Appends error messages to the given list and returns that same list, so callers can
		/// chain several validations on one list. No message is added when the employee exists and
		/// is active.
		/// </summary>
		public List<MensajeUsuario> validarEmpleadoEnCompania(List<MensajeUsuario> lstMensajes,
                int? idEmpleado,string idCompania)
        {
			// Looks the employee up by the composite key. For example, employee 15 with company
			// "01" goes through the two-argument obtenerPorId overload.
			Empleadomast empleadomast = obtenerPorId(idEmpleado, idCompania);

			if (empleadomast == null)
            {
				// The missing-employee message includes the company id passed in.
				lstMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "El Empleado no existe en la compañia : " + idCompania));
            }
			else
			{
				// Only the status string "0" is accepted; any other value, such as "1", adds the
				// inactive-employee error for that company.
				if (!empleadomast.Estadoempleado.Equals("0"))
				{
					lstMensajes.Add(new MensajeUsuario(tipo_mensaje.ERROR, "El Empleado se encuentra inactivo en la compañia : " + idCompania));
				}
			}

            return lstMensajes;
        }

        /// <summary>
        /// Returns the name for a study center code, or null at once when no code is given, without
        /// running a query.
        /// </summary>
        public String obtenerNombreCentroEstudio(int? centroestudios)
        {
            // When the query returns no row, the returned value is whatever Nombre holds on a
            // freshly created DtoTabla.
            DtoTabla dtoTabla = new DtoTabla();

            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            if(!centroestudios.HasValue) {
                return null;
            }

            parametros.Add(new ParametroPersistenciaGenerico("p_centro",
               DbType.EnteroPresicion18, centroestudios));

            _reader = listarPorQuery("empleadomast.obtenerNombreCentroEstudio", parametros);
            // With several rows, each non-null name overwrites the previous one, so the last row's
            // name is returned.
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Nombre = _reader.GetString(0); }
            }
            dispose();
            return dtoTabla.Nombre;
        }

         /// <summary>
         /// Takes a non-nullable int, so unlike the study-center lookup there is no early return
         /// for a missing code.
         /// </summary>
         public String obtenerNombreCursoDescripcion(int cursodesc)
        {
            DtoTabla dtoTabla = new DtoTabla();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_curso",
               DbType.EnteroPresicion18, cursodesc));

            _reader = listarPorQuery("empleadomast.obtenerNombreCursoDescripcion", parametros);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Nombre = _reader.GetString(0); }
            }
            dispose();
            // dtoTabla is assigned a new object above and never set to null, so this branch always
            // returns dtoTabla.Nombre and the "" fallback is not reached.
            if (dtoTabla != null)
            {
                return dtoTabla.Nombre;
            }
            return "";
        }

        /// <summary>
        /// Looks up an academic grade name by its string code; like the course lookup, with no row
        /// the Nombre of a fresh DtoTabla is returned.
        /// </summary>
        public String obtenerNombreGradoAcademico(string nivelacademico)
        {
            DtoTabla dtoTabla = new DtoTabla();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_grado",
               DbType.Cadena, nivelacademico));

            _reader = listarPorQuery("empleadomast.obtenerNombreGradoAcademico", parametros);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Nombre = _reader.GetString(0); }
            }
            dispose();
            if (dtoTabla != null)
            {
                return dtoTabla.Nombre;
            }
            return "";
        }

        /// <summary>
        /// Looks up a language name by its string code, sent as Cadena; with several rows, the last
        /// non-null name wins.
        /// </summary>
        public String obtenerNombreIdioma(string idIdioma)
        {
            DtoTabla dtoTabla = new DtoTabla();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_idioma",
               DbType.Cadena, idIdioma));

            _reader = listarPorQuery("empleadomast.obtenerNombreIdioma", parametros);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Nombre = _reader.GetString(0); }
            }
            dispose();
            if (dtoTabla != null)
            {
                return dtoTabla.Nombre;
            }
            return "";
        }


        /// <summary>
        /// Lists active countries with no parameters; each row yields a DtoTabla with Codigo,
        /// Nombre and Descripcion from columns 0, 1 and 2. An empty result gives an empty list, not
        /// null.
        /// </summary>
        public List<DtoTabla> listarPaisesActivos()
        {
            List<DtoTabla> lst = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            _reader = listarPorQuery("empleadomast.listarPaisesActivos", parametros);
            while (_reader.Read())
            {
                DtoTabla dto = new DtoTabla();
                if (!_reader.IsDBNull(0)) { dto.Codigo = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.Nombre = _reader.GetString(1); }
                if (!_reader.IsDBNull(2)) { dto.Descripcion = _reader.GetString(2); }
                lst.Add(dto);
            }
            dispose();
            return lst;
        }


        /// <summary>
        /// Returns the department description for a country and department code pair. The name goes
        /// into Descripcion here, unlike the study-center, course, grade and language lookups,
        /// which use Nombre.
        /// </summary>
        public  String obtenerNombreDepartamento(string idPais, string idDepartamento)
        {
            DtoTabla dtoTabla = new DtoTabla();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_pais",
               DbType.Cadena, idPais));
            parametros.Add(new ParametroPersistenciaGenerico("p_departamento",
               DbType.Cadena, idDepartamento));

            _reader = listarPorQuery("empleadomast.obtenerNombreDepartamento", parametros);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Descripcion = _reader.GetString(0); }
            }
            dispose();
            return dtoTabla.Descripcion;
        }

        /// <summary>
        /// Lists departments of one country as Codigo and Descripcion pairs from columns 0 and 1;
        /// no rows gives an empty list.
        /// </summary>
        public List<DtoTabla> listarDepartamentosPorPais(string idPais)
        {
            List<DtoTabla> lst = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_pais",
               DbType.Cadena, idPais));

            _reader = listarPorQuery("empleadomast.listarDepartamentosPorPais", parametros);
            while (_reader.Read())
            {
                DtoTabla dto = new DtoTabla();
                if (!_reader.IsDBNull(0)) { dto.Codigo = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.Descripcion = _reader.GetString(1); }
                lst.Add(dto);
            }
            dispose();
            return lst;
        }

        /// <summary>
        /// Needs the full chain of country, department and province codes, because a province is
        /// identified within its department and country.
        /// </summary>
        public string obtenerNombreProvincia(string idPais, string idDepartamento, string idProvincia)
        {
            DtoTabla dtoTabla = new DtoTabla();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_pais",
               DbType.Cadena, idPais));
            parametros.Add(new ParametroPersistenciaGenerico("p_departamento",
               DbType.Cadena, idDepartamento));
            parametros.Add(new ParametroPersistenciaGenerico("p_provincia",
                DbType.Cadena, idProvincia));


            _reader = listarPorQuery("empleadomast.obtenerNombreProvincia", parametros);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Descripcion = _reader.GetString(0); }
            }
            dispose();
            return dtoTabla.Descripcion;
        }

        /// <summary>
        /// Lists provinces for a country and department pair; the same two codes must then be
        /// passed with a province code to obtenerNombreProvincia or listarDistritosPorProvincia.
        /// </summary>
        public List<DtoTabla> listarProvinciasPorDepartamento(string idPais, string idDepartamento)
        {
            List<DtoTabla> lst = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_pais",
                DbType.Cadena, idPais));
            parametros.Add(new ParametroPersistenciaGenerico("p_departamento",
               DbType.Cadena, idDepartamento));


            _reader = listarPorQuery("empleadomast.listarProvinciasPorDepartamento", parametros);
            while (_reader.Read())
            {
                DtoTabla dto = new DtoTabla();
                if (!_reader.IsDBNull(0)) { dto.Codigo = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.Descripcion = _reader.GetString(1); }
                lst.Add(dto);
            }
            dispose();
            return lst;
        }

        /// <summary>
        /// Resolves the fourth level of the hierarchy; all four codes, from country down to postal
        /// zone, are sent as Cadena parameters.
        /// </summary>
        public String obtenerNombreZonaPostal(string idPais, string idDepartamento, string idProvincia, string idZonaPostal)
        {
            DtoTabla dtoTabla = new DtoTabla();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_pais",
               DbType.Cadena, idPais));
            parametros.Add(new ParametroPersistenciaGenerico("p_departamento",
               DbType.Cadena, idDepartamento));
            parametros.Add(new ParametroPersistenciaGenerico("p_provincia",
               DbType.Cadena, idProvincia));
            parametros.Add(new ParametroPersistenciaGenerico("p_zonapostal",
               DbType.Cadena, idZonaPostal));


            _reader = listarPorQuery("empleadomast.obtenerNombreZonaPostal", parametros);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Descripcion = _reader.GetString(0); }
            }
            dispose();
            return dtoTabla.Descripcion;
        }

        /// <summary>
        /// Lists the postal zones or districts under one province as Codigo and Descripcion pairs;
        /// the codes returned here are the idZonaPostal values accepted by obtenerNombreZonaPostal.
        /// </summary>
        public List<DtoTabla> listarDistritosPorProvincia(string idPais, string idDepartamento, string idProvincia)
        {
            List<DtoTabla> lst = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_pais",
                DbType.Cadena, idPais));
            parametros.Add(new ParametroPersistenciaGenerico("p_departamento",
               DbType.Cadena, idDepartamento));
            parametros.Add(new ParametroPersistenciaGenerico("p_provincia",
               DbType.Cadena, idProvincia));


            _reader = listarPorQuery("empleadomast.listarDistritosPorProvincia", parametros);
            while (_reader.Read())
            {
                DtoTabla dto = new DtoTabla();
                if (!_reader.IsDBNull(0)) { dto.Codigo = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.Descripcion = _reader.GetString(1); }
                lst.Add(dto);
            }
            dispose();
            return lst;
        }

        /// <summary>
        /// This method and the other obtenerParametroValor methods below send the same three
        /// parameters: the application code, the parameter key, and the fixed company value
        /// "999999". Each calls its own named query and returns column 0 of the last row.
        /// </summary>
        public String obtenerParametroValorDescripcion(string parametroClave, string aplicacionCodigo)
        {
            DtoTabla dtoTabla = new DtoTabla();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion",
                DbType.Cadena, aplicacionCodigo));
            parametros.Add(new ParametroPersistenciaGenerico("p_parametro",
               DbType.Cadena, parametroClave));
            // The company parameter is fixed here rather than taken from the caller, so these
            // parameter lookups do not vary by the caller's company.
            parametros.Add(new ParametroPersistenciaGenerico("p_compania",
               DbType.Cadena, "999999"));


            _reader = listarPorQuery("empleadomast.obtenerParametroValorDescripcion", parametros);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Descripcion = _reader.GetString(0); }
            }
            dispose();
            return dtoTabla.Descripcion;
        }

        /// <summary>
        /// Same inputs as obtenerParametroValorDescripcion; only the named query differs, and its
        /// first column is returned as a string.
        /// </summary>
        public String obtenerParametroValorExplicacion(string parametroClave, string aplicacionCodigo)
        {
            DtoTabla dtoTabla = new DtoTabla();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion",
                DbType.Cadena, aplicacionCodigo));
            parametros.Add(new ParametroPersistenciaGenerico("p_parametro",
               DbType.Cadena, parametroClave));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania",
               DbType.Cadena, "999999"));


            _reader = listarPorQuery("empleadomast.obtenerParametroValorExplicacion", parametros);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Descripcion = _reader.GetString(0); }
            }
            dispose();
            return dtoTabla.Descripcion;
        }

        /// <summary>
        /// Returns the value of column 0 from the tipo-dato query for the key and application as a
        /// string, or the fresh DtoTabla's Descripcion when no row is returned.
        /// </summary>
        public String obtenerParametroValorTipoDato(string parametroClave, string aplicacionCodigo)
        {
            DtoTabla dtoTabla = new DtoTabla();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion",
                DbType.Cadena, aplicacionCodigo));
            parametros.Add(new ParametroPersistenciaGenerico("p_parametro",
               DbType.Cadena, parametroClave));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania",
               DbType.Cadena, "999999"));


            _reader = listarPorQuery("empleadomast.obtenerParametroValorTipoDato", parametros);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Descripcion = _reader.GetString(0); }
            }
            dispose();
            return dtoTabla.Descripcion;
        }

        /// <summary>
        /// Returns 0 rather than null when there is no row or the value is NULL, so callers cannot
        /// tell a missing parameter from one whose value is 0.
        /// </summary>
        public int? obtenerParametroValorInteger(string parametroClave, string aplicacionCodigo)
        {
            var valor = 0;
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion",
                DbType.Cadena, aplicacionCodigo));
            parametros.Add(new ParametroPersistenciaGenerico("p_parametro",
               DbType.Cadena, parametroClave));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania",
               DbType.Cadena, "999999"));


            _reader = listarPorQuery("empleadomast.obtenerParametroValorInteger", parametros);
            while (_reader.Read())
            {
                // Read with GetInt32, so the query must return a 32-bit integer; with several rows
                // the last non-null value wins.
                if (!_reader.IsDBNull(0)) { valor = _reader.GetInt32(0); }
            }
            dispose();
            return valor;
        }

        /// <summary>
        /// Same three parameters as the other parameter lookups; column 0 is read with GetString,
        /// so the query must return text.
        /// </summary>
        public String obtenerParametroValorCadena(string parametroClave, string aplicacionCodigo)
        {
            DtoTabla dtoTabla = new DtoTabla();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion",
                DbType.Cadena, aplicacionCodigo));
            parametros.Add(new ParametroPersistenciaGenerico("p_parametro",
               DbType.Cadena, parametroClave));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania",
               DbType.Cadena, "999999"));


            _reader = listarPorQuery("empleadomast.obtenerParametroValorCadena", parametros);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Descripcion = _reader.GetString(0); }
            }
            dispose();
            return dtoTabla.Descripcion;
        }


        /// <summary>
        /// Looks up one miscellaneous element by application, table code and element code. No
        /// company parameter is sent here, unlike listarMiscelaneosActivos.
        /// </summary>
        public String obtenerMiscelaneoDescripcion(string aplicacionCodigo, string codigoTabla, string codigoElemento)
        {
            DtoTabla dtoTabla = new DtoTabla();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();

            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion",
                DbType.Cadena, aplicacionCodigo));
            parametros.Add(new ParametroPersistenciaGenerico("p_codigotabla",
               DbType.Cadena, codigoTabla));
            parametros.Add(new ParametroPersistenciaGenerico("p_codigoelemento",
                DbType.Cadena, codigoElemento));


            _reader = listarPorQuery("empleadomast.obtenerMiscelaneoDescripcion", parametros);
            while (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dtoTabla.Descripcion = _reader.GetString(0); }
            }
            dispose();
            return dtoTabla.Descripcion;
        }

        /// <summary>
        /// Lists active elements of one miscellaneous table for an application, sending the fixed
        /// company value "999999", and maps columns 0 and 1 to Codigo and Descripcion.
        /// </summary>
        public List<DtoTabla> listarMiscelaneosActivos(string aplicacionCodigo, string codigoTabla)
        {
            List<DtoTabla> lst = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();
            
            parametros.Add(new ParametroPersistenciaGenerico("p_aplicacion",
                DbType.Cadena, aplicacionCodigo));
            parametros.Add(new ParametroPersistenciaGenerico("p_codigotabla",
               DbType.Cadena, codigoTabla));
            parametros.Add(new ParametroPersistenciaGenerico("p_compania",
               DbType.Cadena, "999999"));


            _reader = listarPorQuery("empleadomast.listarMiscelaneosActivos", parametros);
            while (_reader.Read())
            {
                DtoTabla dto = new DtoTabla();
                if (!_reader.IsDBNull(0)) { dto.Codigo = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.Descripcion = _reader.GetString(1); }
                lst.Add(dto);
            }
            dispose();
            return lst;
        }

        /// <summary>
        /// Lists payroll types with no parameters as Codigo and Descripcion pairs; an empty result
        /// gives an empty list.
        /// </summary>
        public List<DtoTabla> listarTipoPlanillas()
        {
            List<DtoTabla> lst = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();


            _reader = listarPorQuery("empleadomast.listarTipoPlanillas", parametros);
            while (_reader.Read())
            {
                DtoTabla dto = new DtoTabla();
                if (!_reader.IsDBNull(0)) { dto.Codigo = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.Descripcion = _reader.GetString(1); }
                lst.Add(dto);
            }
            dispose();
            return lst;
        }

        /// <summary>
        /// Lists active centers with no parameters, mapping columns 0 and 1 to Codigo and
        /// Descripcion.
        /// </summary>
        public List<DtoTabla> listarCentrosActivos()
        {
            List<DtoTabla> lst = new List<DtoTabla>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();


            _reader = listarPorQuery("empleadomast.listarCentrosActivos", parametros);
            while (_reader.Read())
            {
                DtoTabla dto = new DtoTabla();
                if (!_reader.IsDBNull(0)) { dto.Codigo = _reader.GetString(0); }
                if (!_reader.IsDBNull(1)) { dto.Descripcion = _reader.GetString(1); }
                lst.Add(dto);
            }
            dispose();
            return lst;
        }

        /// <summary>
        /// Unlike the other lists, this one returns DtoTablaEntero with an integer Id.
        /// </summary>
        public List<DtoTablaEntero> listarAreasActivas()
        {
            List<DtoTablaEntero> lst = new List<DtoTablaEntero>();
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();


            _reader = listarPorQuery("empleadomast.listarAreasActivas", parametros);
            while (_reader.Read())
            {
                DtoTablaEntero dto = new DtoTablaEntero();
                // The id column is read as a decimal and converted with Convert.ToInt32, which
                // rounds to the nearest integer (halves go to the even value) and throws
                // OverflowException outside the Int32 range; for example 12.0 becomes 12.
                if (!_reader.IsDBNull(0)) { dto.Id =  Convert.ToInt32(_reader.GetDecimal(0)); }
                if (!_reader.IsDBNull(1)) { dto.Descripcion = _reader.GetString(1); }
                lst.Add(dto);
            }
            dispose();
            return lst;
        }

        /// <summary>
        /// Returns "" when the code matches no row or the value is NULL.
        /// </summary>
        public String obtenerAfp(string codigoAfp)
        {
            string dato ="";
            List<ParametroPersistenciaGenerico> parametros = new List<ParametroPersistenciaGenerico>();


            parametros.Add(new ParametroPersistenciaGenerico("p_afp",
               DbType.Cadena, codigoAfp));


            _reader = listarPorQuery("empleadomast.obtenerafp", parametros);
            // Uses if instead of while, so only the first row is read; any further rows are
            // skipped.
            if (_reader.Read())
            {
                if (!_reader.IsDBNull(0)) { dato = _reader.GetString(0); }
            }
            dispose();
            return dato;
        }

        /// <summary>
        /// Filters by employee number alone, across all companies, using the inherited criteria
        /// query.
        /// </summary>
        public Empleadomast obtenerPorIdEmpleado(int? idEmpleado)
        {
            var criteria = getCriteria();
            criteria = criteria.Where(p => p.Empleado == idEmpleado);

            List<Empleadomast> lista = criteria.ToList();

            // The entity is returned only when exactly one row matches. For example, employee 15
            // registered in two companies gives two rows and returns null, the same as no match.
            if (lista.Count == 1)
            {
                return lista[0];
            }
            return null;
        }
    }
}
