/*
 * Exposes two anonymous GET health probes: one answers with the server's current time, the other
 * asks the payroll DAO for its own check and returns that answer.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using net.ralbezo.spring.framework.web.controler;
using net.ralbezo.spring.planilla.dao.impl;
using System;


namespace net.ralbezo.spring.framework.web.controladora
{
    [Route("api/test")]
    public class TestController : PublicoControler
    {
	    protected ILogger logger;

	    public TestController(IServiceProvider _servicioProveedor, Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor, IMemoryCache _cache) : base(_servicioProveedor, _httpContextAccessor, _cache)
	    {
		    // The logger category is the namespace plus the type name, for example
		    // net.ralbezo.spring.framework.web.controladora.TestController; GetType() gives the
		    // runtime type, so a subclass would log under its own name.
		    this.logger = servicioProveedor.GetService<ILoggerFactory>().CreateLogger(this.GetType().Namespace + "." + this.GetType().Name);
	    }

	    [AllowAnonymous]
	    [HttpGet("[action]")]
	    public ActionResult<string> estavivo()
	    {
		    // DateTime.Now.ToString() gives the server's local time in the current culture's
		    // format.
		    string respuestaEnvio = "SI: esta vivo a las " + DateTime.Now.ToString();
		    return Ok(respuestaEnvio);
	    }

		[AllowAnonymous]
	    [HttpGet("[action]")]
	    public ActionResult<string> bdestavivo()
	    {
			PrPlanillaempleadoDaoImpl planillaempleadoDaoImpl = this.servicioProveedor.GetService<PrPlanillaempleadoDaoImpl>();
			return Ok(planillaempleadoDaoImpl.estavivo());
	    }
    }
}
