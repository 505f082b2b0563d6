using Entities;
using System;
using System.Collections.Generic;

namespace ClientApi
{
    /// <summary>
    /// Manage languages.
    /// </summary>
    public class LanguageService : BaseService
    {
        /// <summary>
        /// The REST API URL
        /// </summary>
        private readonly string BaseApiUrl;
        /// <summary>
        /// The name of the control that is managing the data.
        /// </summary>
        private readonly string Controller = "language";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseApiUrl">REST API Base URL</param>
        public LanguageService(string baseApiUrl)
        {
            // Expected without a trailing slash, since every route adds one after it.
            BaseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Returns a language.
        /// </summary>
        /// <param name="id">The language primary key</param>
        /// <returns>A complete language or null if not found</returns>
        public Language Get(String id)
        {
            // The key is a string inserted without escaping, so it must already be a valid single
            // path segment.
            return ConvertJsonToObject(Rest_Get(BaseApiUrl + "/" + Controller + "/" + id),
                typeof(Language)) as Language;
        }

        /// <summary>
        /// Return all languages.
        /// </summary>
        /// <returns>All languages.</returns>
        public List<Language> GetList()
        {
            return ConvertJsonToObject(Rest_Get(BaseApiUrl + "/" + Controller),
                typeof(List<Language>)) as List<Language>;
        }


        /// <summary>
        /// Returns a language by Code Windows.
        /// </summary>
        /// <param name="id">The language Code Windows.</param>
        /// <returns>A complete language or null if not found.</returns>
        public Language GetByCodeWin(String id)
        {
            // Looks up the language by its Windows code instead of the primary key; returns null
            // when the body is empty.
            return ConvertJsonToObject(Rest_Get(BaseApiUrl + "/" + Controller + "/bycodewin/" + id),
                typeof(Language)) as Language;
        }

        /// <summary>
        /// Returns a language by alternate Code Windows.
        /// </summary>
        /// <param name="id">The language alternate Code Windows.</param>
        /// <returns>A complete language or null if not found.</returns>
        public Language GetByCodeWinAlt(String id)
        {
            // Same lookup against the alternate Windows code; this id is not escaped either.
            return ConvertJsonToObject(Rest_Get(BaseApiUrl + "/" + Controller + "/bycodewinalt/" + id),
                typeof(Language)) as Language;
        }
    }
}
