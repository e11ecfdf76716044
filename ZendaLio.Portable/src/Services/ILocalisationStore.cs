/*
 * Looks up localised strings by enum value with format parameters, and updates them from a
 * response.
 */
using System;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    public interface ILocalisationStore
    {
        string Get(Enum enumVal, params string[] parameters);
        void Update(LocalisationResponse response);
    }
}
