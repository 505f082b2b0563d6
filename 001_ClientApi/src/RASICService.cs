using Entities;
using System.Collections.Generic;

namespace ClientApi
{
    /// <summary>
    /// Manage RASIC enumerations
    /// </summary>
    public class RASICService : BaseService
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
        public RASICService(string baseApiUrl)
        {
            // Expected without a trailing slash, since the route adds one after it.
            BaseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Returns all RASICs.
        /// </summary>
        /// <returns>A list of all enumerations.</returns>
        public List<RASIC> GetRASICList()
        {
            // Calls the "enumeration" controller, the same route as
            // EnumerationService.GetRASICList.
            return ConvertJsonToObject(Rest_Get(BaseApiUrl + "/" + Controller + "/RASIC"),
                typeof(List<RASIC>)) as List<RASIC>;
        }
    }
}
