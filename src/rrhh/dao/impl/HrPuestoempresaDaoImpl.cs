/*
 * Runs named SQL queries keyed "hrpuestoempresa.*" through the base class's contar,
 * listarConPaginacion and listarPorQuery, and maps each row of the shared _reader field into DTOs
 * by column position. Three listings first ask HrOrganigramaHistCabDaoImpl for the latest header
 * of company "01000000" in the current year. They bind its year and sequence as parameters, so
 * positions are listed against that chart version. Paginated methods run a count query and a page
 * query with the same parameter list and return both in the paginacion object they received. The
 * class also offers single-position lookups by key and an insert of a new active position.
 */
using Microsoft.Extensions.DependencyInjection;
using net.ralbezo.spring.framework.constante;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using net.ralbezo.spring.rrhh.dominio.dto;
using Serilog;
using System;
using System.Collections.Generic;
using static net.ralbezo.spring.framework.constante.ConstanteUtil;

namespace net.ralbezo.spring.rrhh.dao.impl {
	public class HrPuestoempresaDaoImpl : GenericoDaoImpl<HrPuestoempresa> {

		private IServiceProvider servicioProveedor;
		private  HrOrganigramaHistCabDaoImpl hrOrganigramaHistCabDao;




		public HrPuestoempresaDaoImpl(GenericoDbContext context,IServiceProvider _servicioProveedor): base(context,"hrpuestoempresa") 
		{   this.servicioProveedor= _servicioProveedor;
			// The header DAO is resolved once, at construction. GetService returns null when the
			// type is not registered, and the three chart-bound listings call it without a null
			// check.
			this.hrOrganigramaHistCabDao = _servicioProveedor.GetService<HrOrganigramaHistCabDaoImpl>();
		}

		/// <summary>
		/// Lists a page of positions filtered by description and code. Columns 0 and 1 map to
		/// Codigo and Descripcion; a null column leaves the DTO's default.
		/// </summary>
		public ParametroPaginacionGenerico listarHrPuesto(ParametroPaginacionGenerico paginacion,FiltroArbolOrganigrama filtro) {
			int registroEncontrados=0;

			FiltroArbolOrganigrama filtrarQueryParams = new FiltroArbolOrganigrama();
			#region ASIGNAR PARAMETROS DEL QUERY
			List<ParametroPersistenciaGenerico> listaParametrosQuery= new List<ParametroPersistenciaGenerico>();
			List<DtoOrganigrama> listaHrPuesta = new List<DtoOrganigrama>();
			// Normalizes an empty Codigo to null in the caller's filter, so an empty string and a
			// missing code are bound the same way.
			if(string.IsNullOrEmpty(filtro.Codigo)) { filtro.Codigo = null; }

			listaParametrosQuery.Add( new ParametroPersistenciaGenerico("p_descripcion",ConstanteUtil.TipoDato.TEXTO,filtro.Descripcion));
			listaParametrosQuery.Add( new ParametroPersistenciaGenerico("p_codigo",ConstanteUtil.TipoDato.TEXTO,filtro.Codigo));

			#endregion

			// The count uses the same parameter list as the page query, so RegistroEncontrados is
			// the total of all matching rows, not just the rows on this page.
			registroEncontrados= contar("hrpuestoempresa.contarHrPuesto",listaParametrosQuery);

			_reader = listarConPaginacion( paginacion,listaParametrosQuery,"hrpuestoempresa.listarHrPuesto");
	

			while(_reader.Read()) {
				DtoOrganigrama hrOrganigrama = new DtoOrganigrama();
				if(!_reader.IsDBNull(0)) { hrOrganigrama.Codigo = _reader.GetInt32(0);}
				if(!_reader.IsDBNull(1)) { hrOrganigrama.Descripcion = _reader.GetString(1);}
				listaHrPuesta.Add(hrOrganigrama);
			}

			// Called after the read loop. _reader is a field that every query method reassigns, so
			// one result set must be fully read before the next query starts.
			dispose();

			paginacion.RegistroEncontrados= registroEncontrados;

			paginacion.ListaResultado= listaHrPuesta;
			return paginacion;
		}

		/// <summary>
		/// Lists a page of positions from the latest chart version of company "01000000", filtered
		/// by description and code.
		/// </summary>
		public ParametroPaginacionGenerico listar(ParametroPaginacionGenerico paginacion,FiltroArbolOrganigrama filtro) {
			int registroEncontrados=0;

			#region ASIGNAR PARAMETROS DEL QUERY
			FiltroArbolOrganigrama filtrarQueryParams = new FiltroArbolOrganigrama();
			// obtenerUltimo applies business unit "DEFA" and returns the matching header with the
			// highest Secuencia for the current year.
			HrOrganigramaHistCab ultimoOrganigramaHist = hrOrganigramaHistCabDao.obtenerUltimo("01000000", DateTime.Now.Year);

			// When the year has no header, a blank one stands in with the current year and
			// Secuencia 0.
			if(ultimoOrganigramaHist ==null) {
				ultimoOrganigramaHist = new HrOrganigramaHistCab();
				ultimoOrganigramaHist.Ano = DateTime.Now.Year;
				ultimoOrganigramaHist.Secuencia = 0;
			}
			// These values are written into the caller's filter, so after the call filtro holds
			// the sequence, year and company that were queried. A header read from the database
			// must have non-null Secuencia and Ano, or .Value throws InvalidOperationException.
			filtro.Secuencia = ultimoOrganigramaHist.Secuencia.Value;
			filtro.Anio = ultimoOrganigramaHist.Ano.Value;
			filtro.CompaniaSocio = "01000000";

			List<ParametroPersistenciaGenerico> listaParametrosQuery= new List<ParametroPersistenciaGenerico>();
			List<DtoOrganigrama> listaHrPuesto = new List<DtoOrganigrama>();

			listaParametrosQuery.Add( new ParametroPersistenciaGenerico("p_descripcion",ConstanteUtil.TipoDato.TEXTO,filtro.Descripcion));
			listaParametrosQuery.Add( new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.TEXTO, filtro.CompaniaSocio));
			// Parameter names must match the placeholders in the named query. This query binds
			// p_unidadnegocio, while the other two chart-bound listings bind p_unidad_negocio.
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_unidadnegocio", ConstanteUtil.TipoDato.TEXTO, "DEFA"));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_anio", ConstanteUtil.TipoDato.NUMERO, filtro.Anio));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_secuencia", ConstanteUtil.TipoDato.NUMERO, filtro.Secuencia));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_tipo", ConstanteUtil.TipoDato.TEXTO, "2"));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_codigo", ConstanteUtil.TipoDato.TEXTO, filtro.Codigo));


			#endregion

			registroEncontrados= contar("hrpuestoempresa.contarPuesto",listaParametrosQuery);

			_reader = listarConPaginacion( paginacion,listaParametrosQuery,"hrpuestoempresa.listarPuesto");
	

			// Columns 0 to 6 map to code, description, location count, vacancies, occupied
			// vacancies, company and parent code. Columns 0, 2, 3, 4 and 6 are read as Int32 and
			// columns 1 and 5 as strings.
			while(_reader.Read()) {
				DtoOrganigrama hrOrganigrama = new DtoOrganigrama();
				if(!_reader.IsDBNull(0)) { hrOrganigrama.Codigo = _reader.GetInt32(0);}
				if(!_reader.IsDBNull(1)) { hrOrganigrama.Descripcion = _reader.GetString(1);}
				if(!_reader.IsDBNull(2)) { hrOrganigrama.CantidadUbicacion = _reader.GetInt32(2);}
				if(!_reader.IsDBNull(3)) {hrOrganigrama.Vacantes = _reader.GetInt32(3);}
				if(!_reader.IsDBNull(4)) { hrOrganigrama.VacantesOcupados = _reader.GetInt32(4);}
				if(!_reader.IsDBNull(5)) { hrOrganigrama.CompaniaSocio = _reader.GetString(5); }
				if(!_reader.IsDBNull(6)) { hrOrganigrama.CodigoPadre = _reader.GetInt32(6);}

				listaHrPuesto.Add(hrOrganigrama);
			}

			dispose();

			paginacion.RegistroEncontrados= registroEncontrados;

			paginacion.ListaResultado= listaHrPuesto;
			return paginacion;
		}

		/// <summary>
		/// Lists the competencies of one position. Column 0 fills areaDescripcion and column 2
		/// fills Descripcion. area is set to the literal "Avanzado" for every row, whatever the
		/// data says.
		/// </summary>
		public List<DtoPuestoEmpresa> listarCompentencias(int? codigopuesto) {

			#region ASIGNAR PARAMETROS DEL QUERY
			List<ParametroPersistenciaGenerico> listaParametrosQuery= new List<ParametroPersistenciaGenerico>();
			List<DtoPuestoEmpresa> listaHrPuestoEmpresa = new List<DtoPuestoEmpresa>();

			listaParametrosQuery.Add( new ParametroPersistenciaGenerico("p_codigo_puesto",ConstanteUtil.TipoDato.NUMERO,codigopuesto));
			#endregion

			_reader = listarPorQuery("hrpuestoempresa.obtenerCompetencias",listaParametrosQuery);
	
			while(_reader.Read()) {
				DtoPuestoEmpresa hrPuestoEmpresa = new DtoPuestoEmpresa();
				if(!_reader.IsDBNull(0)) { hrPuestoEmpresa.areaDescripcion= _reader.GetString(0);}
				hrPuestoEmpresa.area = "Avanzado";
				if(!_reader.IsDBNull(2)) { hrPuestoEmpresa.Descripcion = _reader.GetString(2);}
				listaHrPuestoEmpresa.Add(hrPuestoEmpresa);

			}
			dispose();

			return listaHrPuestoEmpresa;

		}


		/// <summary>
		/// Looks the row up by the key's obtenerArreglo array. Returns null when no row exists,
		/// otherwise the position's Descripcion.
		/// </summary>
		public string obtenerNombrePorPk(HrPuestoempresaPk hrPuestoempresaPk) {
			HrPuestoempresa hrPuestoempresa = obtenerPorId(hrPuestoempresaPk.obtenerArreglo());

			if(hrPuestoempresa == null) {
				return null;
			}
			return hrPuestoempresa.Descripcion;
		}

		public HrPuestoempresa obtenerPorId(HrPuestoempresaPk hrPuestoempresaPk) {

			return obtenerPorId(hrPuestoempresaPk.obtenerArreglo());
		}

		/// <summary>
		/// Runs a query keyed only by Codigopuesto. It returns the division, operational department
		/// and office names from the first row, or null when there are no rows. Any further rows
		/// are read and then discarded.
		/// </summary>
		public DtoPuestoEmpresa obtenerPorIdCompleto(HrPuestoempresaPk hrPuestoempresaPk) {
			#region ASIGNAR PARAMETROS DEL QUERY
			List<ParametroPersistenciaGenerico> listaParametrosQuery= new List<ParametroPersistenciaGenerico>();
			List<DtoPuestoEmpresa> listaPuestoEmpresaDto = new List<DtoPuestoEmpresa>();

			listaParametrosQuery.Add( new ParametroPersistenciaGenerico("p_codigo_puesto",ConstanteUtil.TipoDato.NUMERO,hrPuestoempresaPk.Codigopuesto));

			#endregion

			_reader = listarPorQuery("hrpuestoempresa.obtenerPorIdCompleto",listaParametrosQuery);
	
			while(_reader.Read()) {
				DtoPuestoEmpresa puestoDto = new DtoPuestoEmpresa();
				if(!_reader.IsDBNull(0)) { puestoDto.DivisionNombre = _reader.GetString(0);}
				if(!_reader.IsDBNull(1)) { puestoDto.DepartamentoOperacionalNombre = _reader.GetString(1);}
				if(!_reader.IsDBNull(2)) { puestoDto.OficinaNombre = _reader.GetString(2);}


				listaPuestoEmpresaDto.Add(puestoDto);
			}

			dispose();

			if(listaPuestoEmpresaDto.Count > 0) { return listaPuestoEmpresaDto[0];}
			else{ return null;}


		}

		/// <summary>
		/// Builds an active ("A") position with a null Codigopuesto, today's date without time and
		/// the user's login, and hands it to the base registrar. The method returns that same
		/// instance.
		/// </summary>
		public HrPuestoempresa registrar(UsuarioActual usuarioActual, string descripcionNuevoPuesto) {
			HrPuestoempresa hrPuestoempresa =  new HrPuestoempresa();

			hrPuestoempresa.Codigopuesto = null;
			hrPuestoempresa.Descripcion = descripcionNuevoPuesto;
			hrPuestoempresa.Estado = "A";
			hrPuestoempresa.Ultimafechamodif = DateTime.Today;
			hrPuestoempresa.Ultimousuario = usuarioActual.UsuarioLogin;

			registrar(hrPuestoempresa);
			return hrPuestoempresa;

		}

		/// <summary>
		/// Resolves the latest chart header the same way listar does, including the fallback to
		/// sequence 0 and the writes into filtro, but runs the count and page queries for positions
		/// per chart unit.
		/// </summary>
		public ParametroPaginacionGenerico listarHrPuestPorOrganigrama(ParametroPaginacionGenerico paginacion,FiltroArbolOrganigrama filtro) {
			int registroEncontrados=0;

			#region ASIGNAR PARAMETROS DEL QUERY
			FiltroArbolOrganigrama filtrarQueryParams = new FiltroArbolOrganigrama();
			HrOrganigramaHistCab ultimoOrganigramaHist = hrOrganigramaHistCabDao.obtenerUltimo("01000000", DateTime.Now.Year);

			if(ultimoOrganigramaHist ==null) {
				ultimoOrganigramaHist = new HrOrganigramaHistCab();
				ultimoOrganigramaHist.Ano = DateTime.Now.Year;
				ultimoOrganigramaHist.Secuencia = 0;
			}
			filtro.Secuencia = ultimoOrganigramaHist.Secuencia.Value;
			filtro.Anio = ultimoOrganigramaHist.Ano.Value;
			filtro.CompaniaSocio = "01000000";

			List<ParametroPersistenciaGenerico> listaParametrosQuery= new List<ParametroPersistenciaGenerico>();
			List<DtoOrganigrama> listaHrPuesto = new List<DtoOrganigrama>();

			listaParametrosQuery.Add( new ParametroPersistenciaGenerico("p_descripcion",ConstanteUtil.TipoDato.TEXTO,filtro.Descripcion));
			listaParametrosQuery.Add( new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.TEXTO, filtro.CompaniaSocio));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_unidad_negocio", ConstanteUtil.TipoDato.TEXTO, "DEFA"));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_anio", ConstanteUtil.TipoDato.NUMERO, filtro.Anio));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_secuencia", ConstanteUtil.TipoDato.NUMERO, filtro.Secuencia));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_tipo", ConstanteUtil.TipoDato.TEXTO, "2"));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_codigo", ConstanteUtil.TipoDato.TEXTO, filtro.Codigo));


			#endregion

			registroEncontrados= contar("hrpuestoempresa.contarPuestoOrganigrama",listaParametrosQuery);

			_reader = listarConPaginacion( paginacion,listaParametrosQuery,"hrpuestoempresa.listarPuestoOrganigrama");
	

			// Columns 0 to 10 map to code, description, CAP flag, CAP code, recruiting time,
			// weight, state, functional category, salary grade, chart unit and chart unit
			// description. Columns 0, 4, 5 and 9 are Int32 and the rest are strings.
			while(_reader.Read()) {
				DtoOrganigrama hrOrganigrama = new DtoOrganigrama();
				if(!_reader.IsDBNull(0)) { hrOrganigrama.Codigo = _reader.GetInt32(0);}
				if(!_reader.IsDBNull(1)) { hrOrganigrama.Descripcion = _reader.GetString(1);}
				if(!_reader.IsDBNull(2)) { hrOrganigrama.UsaCodigoCap = _reader.GetString(2);}
				if(!_reader.IsDBNull(3)) {hrOrganigrama.CodigoCap = _reader.GetString(3);}
				if(!_reader.IsDBNull(4)) { hrOrganigrama.TiempoReclutar = _reader.GetInt32(4);}
				if(!_reader.IsDBNull(5)) { hrOrganigrama.Peso = _reader.GetInt32(5);}
				if(!_reader.IsDBNull(6)) { hrOrganigrama.Estado = _reader.GetString(6);}
				if(!_reader.IsDBNull(7)) { hrOrganigrama.CategoriaFuncional = _reader.GetString(7);}
				if(!_reader.IsDBNull(8)) { hrOrganigrama.GradoSalarial = _reader.GetString(8);}
				if(!_reader.IsDBNull(9)) { hrOrganigrama.UnidadOrganigrama = _reader.GetInt32(9);}
				if(!_reader.IsDBNull(10)) { hrOrganigrama.UnidadOrganigramaDescripcion = _reader.GetString(10);}


				listaHrPuesto.Add(hrOrganigrama);
			}

			dispose();

			paginacion.RegistroEncontrados= registroEncontrados;

			paginacion.ListaResultado= listaHrPuesto;
			return paginacion;
		}

		/// <summary>
		/// An unpaginated variant with the same latest-header resolution and parameters. It has no
		/// count query and returns the list directly.
		/// </summary>
		public List<DtoOrganigrama> listarHrPuestAdicional(FiltroArbolOrganigrama filtro) {
			#region ASIGNAR PARAMETROS DEL QUERY
			FiltroArbolOrganigrama filtrarQueryParams = new FiltroArbolOrganigrama();
			HrOrganigramaHistCab ultimoOrganigramaHist = hrOrganigramaHistCabDao.obtenerUltimo("01000000", DateTime.Now.Year);

			if(ultimoOrganigramaHist ==null) {
				ultimoOrganigramaHist = new HrOrganigramaHistCab();
				ultimoOrganigramaHist.Ano = DateTime.Now.Year;
				ultimoOrganigramaHist.Secuencia = 0;
			}
			filtro.Secuencia = ultimoOrganigramaHist.Secuencia.Value;
			filtro.Anio = ultimoOrganigramaHist.Ano.Value;
			filtro.CompaniaSocio = "01000000";

			List<ParametroPersistenciaGenerico> listaParametrosQuery= new List<ParametroPersistenciaGenerico>();
			List<DtoOrganigrama> listaHrPuesto = new List<DtoOrganigrama>();

			listaParametrosQuery.Add( new ParametroPersistenciaGenerico("p_descripcion",ConstanteUtil.TipoDato.TEXTO,filtro.Descripcion));
			listaParametrosQuery.Add( new ParametroPersistenciaGenerico("p_compania", ConstanteUtil.TipoDato.TEXTO, filtro.CompaniaSocio));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_unidad_negocio", ConstanteUtil.TipoDato.TEXTO, "DEFA"));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_anio", ConstanteUtil.TipoDato.NUMERO, filtro.Anio));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_secuencia", ConstanteUtil.TipoDato.NUMERO, filtro.Secuencia));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_tipo", ConstanteUtil.TipoDato.TEXTO, "2"));
			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_codigo", ConstanteUtil.TipoDato.TEXTO, filtro.Codigo));

			#endregion

			_reader = listarPorQuery("hrpuestoempresa.listarHrPuestoAdicional",listaParametrosQuery);

			while(_reader.Read()) {
				DtoOrganigrama hrOrganigrama = new DtoOrganigrama();
				// CodigoOrganigrama and Orden come back as strings, not numbers. The position code
				// is in column 2 here, not column 0.
				if(!_reader.IsDBNull(0)) { hrOrganigrama.CodigoOrganigrama = _reader.GetString(0);}
				if(!_reader.IsDBNull(1)) { hrOrganigrama.UnidadOrganigramaDescripcion = _reader.GetString(1);}
				if(!_reader.IsDBNull(2)) { hrOrganigrama.Codigo = _reader.GetInt32(2);}
				if(!_reader.IsDBNull(3)) { hrOrganigrama.Descripcion = _reader.GetString(3);}
				if(!_reader.IsDBNull(4)) { hrOrganigrama.Orden = _reader.GetString(4);}
			
				listaHrPuesto.Add(hrOrganigrama);
			}

			dispose();


			return listaHrPuesto;
		}

		/// <summary>
		/// Returns a DTO whose CantidadPuestos comes from column 0 of the query for this
		/// description. With no rows the DTO keeps its default. With several rows, each non-null
		/// value overwrites the previous one, so the last one stays.
		/// </summary>
		public DtoPuestoEmpresa obtenerPorCantidadPuestos(string nombrePuesto) {
			List<ParametroPersistenciaGenerico> listaParametrosQuery = new List<ParametroPersistenciaGenerico>();


			listaParametrosQuery.Add(new ParametroPersistenciaGenerico("p_descripcion",ConstanteUtil.TipoDato.TEXTO,nombrePuesto));
			_reader = listarPorQuery("hrpuestoempresa.obtenerCantidadPuestos",listaParametrosQuery);
			DtoPuestoEmpresa puestoDto= new DtoPuestoEmpresa();
			while(_reader.Read()) {
				if(!_reader.IsDBNull(0)) { puestoDto.CantidadPuestos = _reader.GetInt32(0);}
			}

			dispose();
			

			return  puestoDto;
		}


	}
}
