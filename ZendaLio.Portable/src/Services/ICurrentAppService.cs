using System;

namespace ZendaLio.Portable.Services
{
    public interface ICurrentAppService
    {
        /// <summary>
        /// GUID of lorbedor currently in use.
        /// </summary>
        Guid GetCurrentAppGuid();
        void SetCurrentAppGuid(Guid guid);
    }
}
