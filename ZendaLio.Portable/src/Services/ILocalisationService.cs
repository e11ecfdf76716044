/*
 * Loads localisation for an app on top of the store; appGuid defaults to null.
 */
using System;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    public interface ILocalisationService : ILocalisationStore
    {
        IObservable<LocalisationResponse> Load(Guid? appGuid = null);
    }
}
