/*
 * Holds the criteria for a paged birthday query: optional person, cost center, date range and
 * company, plus paging parameters that the constructor creates so callers can fill them in
 * directly.
 */
using System;
using net.ralbezo.spring.framework.core.dominio;

namespace net.ralbezo.spring.core.dominio.filtro;

public class FiltroPaginacionCumpleanio
{

    public int? IdPersona { get; set; }  
    public string IdCentroCostos { get; set; }  
    public DateTime? FechaInicio { get; set; }  
    public DateTime? FechaFin { get; set; }
    public string compania { get; set; }  
    public ParametroPaginacionGenerico paginacion { get; set; }
    
    
    
    public FiltroPaginacionCumpleanio()
    {
        
        paginacion = new ParametroPaginacionGenerico();
    }
}
