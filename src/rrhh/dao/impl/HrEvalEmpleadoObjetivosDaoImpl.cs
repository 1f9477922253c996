/*
 * Stores per-objective evaluation rows through the generic DAO base, keyed by company, evaluation
 * sequence, employee, evaluator and an objective number. On insert the objective number is
 * generated rather than taken from the caller: it is one past the highest objective already stored
 * for the same four other key values. Updates pass the entity through unchanged, and deletes
 * remove a row only when one is found.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using net.ralbezo.spring.framework.core.dominio;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.rrhh.dominio;
using System.Data.Common;

namespace net.ralbezo.spring.rrhh.dao.impl
{
    public class HrEvalEmpleadoObjetivosDaoImpl : GenericoDaoImpl<HrEvalEmpleadoObjetivos>
    {

        private IServiceProvider servicioProveedor;

	public	HrEvalEmpleadoObjetivosDaoImpl(GenericoDbContext context,IServiceProvider _servicioProveedor) : base(context,"hrevalempleadoobjetivos")
	{
		this.servicioProveedor = _servicioProveedor;
	}

	public HrEvalEmpleadoObjetivos obtenerPorId(string pCompanyowner,Nullable<int> pSecuenciaeval,Nullable<int> pEmpleado,Nullable<int> pEmpleadoevaluador,Nullable<int> pObjetivo)
	{
		return this.obtenerPorId(new HrEvalEmpleadoObjetivosPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pObjetivo));
	}

	public HrEvalEmpleadoObjetivos obtenerPorId(HrEvalEmpleadoObjetivosPk id)
	{
		return this.obtenerPorId(id.obtenerArreglo());
	}

	private int obtenerSecuencia(HrEvalEmpleadoObjetivos bean)
	{
		var criteria = getCriteria();

		criteria = criteria.Where(p=>p.Companyowner==bean.Companyowner);

		criteria = criteria.Where(p=>p.Secuenciaeval==bean.Secuenciaeval);

		criteria = criteria.Where(p=>p.Empleado==bean.Empleado);

		criteria = criteria.Where(p=>p.Empleadoevaluador==bean.Empleadoevaluador);
		// For evaluation 3 of employee 10 by evaluator 4 holding objectives 1 and 2, Max gives 2
		// and the new objective is 3; an empty group yields 0 and so 1.
		var sequence = criteria.Select(p=>p.Objetivo).DefaultIfEmpty(0).Max();

		if(sequence.HasValue)
		{
			return sequence.Value+1;
		}
		else
		{
			return 1;
		}	
	}

    	public net.ralbezo.spring.rrhh.dominio.HrEvalEmpleadoObjetivos coreInsertar(UsuarioActual usuarioActual,net.ralbezo.spring.rrhh.dominio.HrEvalEmpleadoObjetivos bean)
	{
		// Any Objetivo set by the caller is overwritten here before registrar stores the row.
		bean.Objetivo=obtenerSecuencia(bean);
		registrar(bean);
		return bean;
	}

    	public net.ralbezo.spring.rrhh.dominio.HrEvalEmpleadoObjetivos coreActualizar(UsuarioActual usuarioActual,net.ralbezo.spring.rrhh.dominio.HrEvalEmpleadoObjetivos bean)
	{
		actualizar(bean);
		return bean;
	}

	public void coreEliminar(string pCompanyowner,Nullable<int> pSecuenciaeval,Nullable<int> pEmpleado,Nullable<int> pEmpleadoevaluador,Nullable<int> pObjetivo)
	{
		this.coreEliminar(new HrEvalEmpleadoObjetivosPk(pCompanyowner, pSecuenciaeval, pEmpleado, pEmpleadoevaluador, pObjetivo));
	}

	public void coreEliminar(HrEvalEmpleadoObjetivosPk id)
	{
		HrEvalEmpleadoObjetivos entidad= this.obtenerPorId(id);
		if (entidad != null)
		{
			eliminar(entidad);
		}
	}

    }
}
