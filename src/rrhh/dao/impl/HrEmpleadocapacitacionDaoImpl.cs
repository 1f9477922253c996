/*
 * Provides data access for employee-training rows on top of GenericoDaoImpl, passing the table
 * name to the base constructor.
 */
using net.ralbezo.spring.framework.web.dao;
using net.ralbezo.spring.framework.web.dao.impl;
using net.ralbezo.spring.rrhh.dominio;

namespace net.ralbezo.spring.rrhh.dao.impl
{
    public class HrEmpleadocapacitacionDaoImpl : GenericoDaoImpl<HrEmpleadocapacitacion>
    {
        public HrEmpleadocapacitacionDaoImpl(GenericoDbContext context, IServiceProvider _servicioProveedor) : base(context, "hrempleadocapacitacion")
        {
        }

        /// <summary>
        /// How many employees a training plan holds.
        /// </summary>
        public int cantidadEmpleadosCapacitacion(string companyowner, string capacitacion)
        {
            // Counts the matching rows across all employees of one course in one company. A course
            // with no enrolled rows gives 0.
            return getCriteria().Count(e => e.Companyowner == companyowner && e.Capacitacion == capacitacion);
        }
    }
}
