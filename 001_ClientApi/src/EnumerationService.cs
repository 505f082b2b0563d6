using Entities;
using System;
using System.Collections.Generic;

namespace ClientApi
{
    /// <summary>
    /// Manage enumerations
    /// </summary>
    public class EnumerationService : BaseService
    {
        /// <summary>
        /// The REST API URL
        /// </summary>
        private readonly string BaseApiUrl;
        /// <summary>
        /// The name of the control that is managing the data.
        /// </summary>
        private readonly string Controller = "enumeration";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseApiUrl">REST API Base URL</param>
        public EnumerationService(string baseApiUrl)
        {
            // Expected without a trailing slash, since every route adds one after it.
            BaseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Returns all enumerations.
        /// </summary>
        /// <returns>A list of all the RASIC enumeration.</returns>
        public List<RASIC> GetRASICList()
        {
            // RASICService.GetRASICList calls this same route, so both return the same data.
            return ConvertJsonToObject(Rest_Get(BaseApiUrl + "/" + Controller + "/RASIC"),
                typeof(List<RASIC>)) as List<RASIC>;
        }

        /// <summary>
        /// Returns all action enumerations.
        /// </summary>
        /// <returns>A list of all the action enumeration.</returns>
        public List<Entities.Action> GetActionList()
        {
            // Qualified as Entities.Action because "using System" also brings System.Action into
            // scope.
            return ConvertJsonToObject(Rest_Get(BaseApiUrl + "/" + Controller + "/Action"),
                typeof(List<Entities.Action>)) as List<Entities.Action>;
        }
    }
}
