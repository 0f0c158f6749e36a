/*
 * MVC action filter that gives each action an ExecutionContext: it creates one before the action
 * when none exists and disposes it once the result has run, or right after the action when an
 * unhandled exception leaves no result to run.
 */
using System.Web.Mvc;

namespace Selmevik.Common
{
    public class ServiceFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // A context that already exists is reused rather than replaced.
            if (ExecutionContext.Current == null)
            {
                ExecutionContext.CreateExecutionContext();
            }
            base.OnActionExecuting(filterContext);
        }

        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            if (filterContext.Exception != null && !filterContext.ExceptionHandled && ExecutionContext.Current != null)
            {
                // No result executes after an unhandled action exception, so release the context here.
                ExecutionContext.Current.Dispose();
            }
            base.OnActionExecuted(filterContext);
        }

        public override void OnResultExecuted(ResultExecutedContext filterContext)
        {
            // Null when no context is registered, e.g. after the exception path above removed it.
            if (ExecutionContext.Current != null)
            {
                ExecutionContext.Current.Dispose();
            }
            base.OnResultExecuted(filterContext);
        }
    }
}
