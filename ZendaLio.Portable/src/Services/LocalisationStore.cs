/*
 * Resolves localised strings keyed by enum type and member name. It prefers strings passed in
 * through Update and falls back to defaults bundled as an embedded JSON resource. Lookups ignore
 * case, turn break markers into blank lines and fill in format parameters, retrying with the
 * bundled text when formatting fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using Newtonsoft.Json;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Services
{
    public class LocalisationStore : ILocalisationStore
    {
        private const string LineBreakStringComparison = "[break][/break]";
        private Dictionary<string, string> _strings = new Dictionary<string, string>();
        private Dictionary<string, string> _localData = new Dictionary<string, string>();
        private string _missingLocalisationValue = "missing localisation";

        public LocalisationStore()
        {
            try
            {
                // A missing or malformed bundled file is ignored; _localData then stays empty, so
                // only updated strings can resolve.
                LoadLocalisationFromLocalFile();
            }
            catch (Exception)
            {

            }
        }

        private void LoadLocalisationFromLocalFile()
        {
            var assembly = typeof(LocalisationService).GetTypeInfo().Assembly;

            var serializer = new JsonSerializer();
            // nameof yields only the last name segment, so the resource name becomes
            // ZendaLio.Portable.defaultLocalisationResponse.json.
            using (Stream stream = assembly.GetManifestResourceStream($@"{nameof(ZendaLio)}.{nameof(ZendaLio.Portable)}.defaultLocalisationResponse.json"))
            using (StreamReader sr = new StreamReader(stream))
            using (JsonReader reader = new JsonTextReader(sr))
            {
                while (reader.Read())
                {
                    if (reader.TokenType != JsonToken.StartObject) continue;

                    // Deserializing consumes the whole object, so each top-level object read
                    // replaces _localData and the last one wins.
                    var response = serializer.Deserialize<LocalisationResponse>(reader);
                    _localData = response.LanguageDictionary;
                }
            }
        }

        private string GetByStringReference(string reference, params string[] parameters)
        {
            if (reference == null)
            {
                return _missingLocalisationValue;
            }
            // A linear scan that compares lowercased keys, so a key differing only in case still
            // matches; the result is null when nothing matches.
            var localisedString = _strings.Where(kvp => kvp.Key.ToLower() == reference.ToLower()).Select(l => l.Value).FirstOrDefault();

            if (localisedString == null)
            {
                localisedString = _localData.Where(kvp => kvp.Key.ToLower() == reference.ToLower()).Select(l => l.Value).FirstOrDefault();
            }
            // Each [break][/break] becomes two newlines, leaving a blank line between paragraphs.
            localisedString = localisedString?.Replace(LineBreakStringComparison, System.Environment.NewLine + System.Environment.NewLine);

            if (parameters?.Length > 0)
            {
                try
                {
                    // Formatting throws if the string is null or references more arguments than
                    // were given, for example "{0} of {1}" with one parameter.
                    return string.Format(localisedString, parameters);
                }
                catch (Exception)
                {
                    try
                    {
                        localisedString = _localData.Where(kvp => kvp.Key.ToLower() == reference.ToLower()).Select(l => l.Value).FirstOrDefault();

                        return string.Format(localisedString?.Replace(LineBreakStringComparison, System.Environment.NewLine + System.Environment.NewLine) ?? _missingLocalisationValue, parameters);
                    }
                    catch (Exception) { }
                    
                    // Reached when the bundled text also fails to format; without parameters, a
                    // string that isn't found returns null instead.
                    return _missingLocalisationValue;
                }
            }
            return localisedString;
        }

        public string Get(Enum enumVal, params string[] parameters)
        {
            if (enumVal == null)
            {
                return GetByStringReference(null);
            }

            var type = enumVal?.GetType();
            string typeString = type?.Name;
            string val = Enum.GetName(type, enumVal);
            // For example, member Title of enum LoginText gives the reference LoginText.Title.
            string reference = $"{typeString}.{val}";

            return GetByStringReference(reference, parameters);
        }

        public void Update(LocalisationResponse response)
        {
            _strings = response.LanguageDictionary;
        }
    }
}
