/*
 * Groups five settable identifiers passed together as filter criteria; idEmpleado is nullable so
 * it can stay unset.
 */
namespace net.ralbezo.spring.planilla.dominio.filtro
{
	public class FiltroPlanillaEmpleado
	{

		public string idCompaniaSocio {get;set;}
		public int? idEmpleado {get;set;}
		public string idPeriodo {get;set;}
		public string idTipoPlanilla {get;set;}
		public string idTipoProceso {get;set;} 
		
	}
}
