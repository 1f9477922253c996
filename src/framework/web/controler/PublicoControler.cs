/*
 * Holds the container, request accessor and cache that every derived controller uses, and after
 * each action turns a UException it threw, directly or wrapped once, into a 400 carrying its
 * messages.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Caching.Memory;
using net.ralbezo.spring.framework.core;

namespace net.ralbezo.spring.framework.web.controler
{
    /// <summary>
    /// Base of the controllers that need no user. A refused input (UException) is answered with 400
    /// and its messages.
    /// </summary>
    public class PublicoControler : Controller
    {
        protected IServiceProvider servicioProveedor;
        protected IHttpContextAccessor httpContextAccessor;
        protected IMemoryCache cache;

        public PublicoControler(IServiceProvider servicioProveedor, IHttpContextAccessor httpContextAccessor, IMemoryCache cache)
        {
            this.servicioProveedor = servicioProveedor;
            this.httpContextAccessor = httpContextAccessor;
            this.cache = cache;
        }

        public override void OnActionExecuted(ActionExecutedContext context)
        {
            // Only one level of wrapping is unwrapped, for example an AggregateException whose
            // InnerException is the UException; deeper nesting or any other exception is left to
            // the normal error handling.
            UException error = context.Exception as UException ?? context.Exception?.InnerException as UException;
            if (error != null)
            {
                context.Result = BadRequest(error.Mensajes);
                // Marking the exception handled stops it from propagating once the 400 result is
                // set.
                context.ExceptionHandled = true;
            }
        }
    }
}
