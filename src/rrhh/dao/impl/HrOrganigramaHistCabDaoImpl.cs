/*
 * Reads organizational-chart history header rows from the generic DAO's query source. The reads
 * can be filtered by company, year and business unit, and results are ordered by Secuencia,
 * highest first. The "latest" lookups take the first element of that descending list, and the
 * shorter overloads fix the business unit to "DEFA".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using net.ralbezo.spring.framework.core;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.rrhh.dominio;
using Serilog;

namespace net.ralbezo.spring.rrhh.dao.impl {
	public class HrOrganigramaHistCabDaoImpl : GenericoDaoImpl<HrOrganigramaHistCab> {

		private IServiceProvider servicioProveedor;

		public HrOrganigramaHistCabDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor)
			: base(context, "hrorganigramahistcab") 
		{
			this.servicioProveedor = _servicioProveedor;
		}

		public List<HrOrganigramaHistCab> listar(String companiaSocio, int? anio) {
			return listar(companiaSocio, anio, "DEFA");
		}

		/// <summary>
		/// Each filter is added only when its argument has a value, so an empty company, a null or
		/// zero year, or an empty unit leaves that column unfiltered. The descending Secuencia
		/// order is what lets obtenerUltimo take element 0.
		/// </summary>
		public List<HrOrganigramaHistCab> listar(String companiaSocio, int? anio, String unidadNegocio) {
			var consulta = getCriteria();
			if(!UString.estaVacio(companiaSocio)) {
				consulta = consulta.Where(p=>p.Companyowner == companiaSocio);
			}
			if(!UInteger.esCeroOrNulo(anio)) {
				consulta = consulta.Where(p=>p.Ano == anio);
			}
			if(!UString.estaVacio(unidadNegocio)) {
				consulta = consulta.Where(p=>p.Unidadnegocio == unidadNegocio);
			}
			consulta  = consulta.OrderByDescending(p=>p.Secuencia);
			return consulta.ToList();
		}

		public HrOrganigramaHistCab obtenerUltimaSecuencia(String companiaSocio, int? anio, String unidadNegocio) {
			HrOrganigramaHistCab  result = new HrOrganigramaHistCab ();
			var consulta = getCriteria();

			// Takes the largest non-null Secuencia over the rows getCriteria yields.
			// DefaultIfEmpty(0) makes an empty source give 0 instead of throwing, and the result
			// is a new header with only Secuencia set.
			var maximaSecuencia = consulta.Select(p=>p.Secuencia).Where(p => p != null).DefaultIfEmpty(0).Max();
			result.Secuencia = maximaSecuencia;

			return result;
		}

		public HrOrganigramaHistCab obtenerUltimo(String companiaSocio) {
			return  obtenerUltimo(companiaSocio, null, "DEFA");
		}

		public HrOrganigramaHistCab obtenerUltimo(String companiaSocio, int? anio) {
			return obtenerUltimo(companiaSocio, anio, "DEFA");
		}

		/// <summary>
		/// Returns the header with the highest Secuencia, or null when nothing matches. For
		/// example, sequences 3, 1 and 2 are listed as 3, 2, 1, so 3 is returned.
		/// </summary>
		public HrOrganigramaHistCab obtenerUltimo(String companiaSocio, int? anio, String unidadNegocio) {
			List<HrOrganigramaHistCab> lista = listar(companiaSocio, anio, unidadNegocio);
			if(lista.Count > 0) {
				return lista[0];
			}
			
			return null;
		}
	}
}
