using System;
using BrataRen.Framework.Logger;

namespace BrataRen.Framework.Services
{
    /// <summary>
    /// Base of the services. It only sets up the two log writers the subclasses use; the lifecycle
    /// (Awake/Start/Destroy) is declared by each service itself through IService.
    /// </summary>
    public abstract class AbstractService
    {
        protected LogWriter logger;
        protected LogWriter pk;

        /// <summary>
        /// Every service passes null; dependencies are filled through [ServiceDependency] fields.
        /// </summary>
        protected AbstractService(Type[] i_dependencies)
        {
            logger = GGLogger.GetLogWriter(GetType());
            pk = logger;
        }
    }
}
