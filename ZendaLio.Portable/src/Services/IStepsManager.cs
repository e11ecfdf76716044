using System;
using System.Threading.Tasks;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    /// <summary>
    /// A service to handle steps resources that can result in the ai command being executed
    /// </summary>
    public interface IStepsManager
    {
        /// <summary>
        /// Handles steps resource objects and returns the screen args result if available.
        /// </summary>
        /// <param name="stepsResource">The steps resource to act on.</param>
        /// <param name="toolkitUrl">Original source for a toolkit url, used for deep linking</param>
        /// <param name="skipDefaultNavigation">If default navigation should be skipped or not</param>
        /// <returns>A screen arguments object.</returns>
        Task<string> HandleSteps(StepsResource stepsResource, ToolkitUrl toolkitUrl = null, Func<string, Task> preExecuteCallback = null, bool skipDefaultNavigation = false);
    }
}
