using Entities;
using System;
using System.Collections.Generic;

namespace ClientApi
{
    /// <summary>
    /// Manages RASIC
    /// </summary>
    public class ActivityRASICService : BaseService
    {
        /// <summary>
        /// The REST API URL
        /// </summary>
        private readonly string BaseApiUrl;
        /// <summary>
        /// The name of the control that is managing the data.
        /// </summary>
        private readonly string Controller = "activityRASIC";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseApiUrl">REST API base URL</param>
        public ActivityRASICService(string baseApiUrl)
        {
            // The base URL is joined to the controller with a slash, so it is expected without a
            // trailing slash.
            BaseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Returns a RASIC.
        /// </summary>
        /// <param name="id">The RASIC primary key</param>
        /// <returns>A complete RASIC or null if not found</returns>
        public ActivityRASIC Get(Guid id)
        {
            // A Guid is written into the path in its hyphenated form. An empty success body makes
            // ConvertJsonToObject return null, which is how "not found" reaches the caller.
            return ConvertJsonToObject(Rest_Get(
                $"{BaseApiUrl}/{Controller}/{id}"),
                typeof(ActivityRASIC)) as ActivityRASIC;
        }

        /// <summary>
        /// Returns all RASICS.
        /// </summary>
        /// <param name="activityId">The activity id</param>
        /// <returns>A list of RASICs in that activity</returns>
        public List<ActivityRASIC> GetListByActivity(Guid activityId)
        {
            // The list comes back null, not empty, when the server sends an empty body.
            return ConvertJsonToObject(Rest_Get(
                $"{BaseApiUrl}/{Controller}/byactivity/{activityId}"),
                typeof(List<ActivityRASIC>)) as List<ActivityRASIC>;
        }

        /// <summary>
        /// Creates a new RASIC.
        /// </summary>
        /// <param name="data">The RASIC's data</param>
        /// <returns>The created RASIC</returns>
        public ActivityRASIC Create(ActivityRASIC data)
        {
            // Null properties of the data are left out of the request body rather than sent as
            // null.
            return ConvertJsonToObject(Rest_Post(BaseApiUrl + "/" + Controller, data),
                typeof(ActivityRASIC)) as ActivityRASIC;
        }

        /// <summary>
        /// Updates a RASIC.
        /// </summary>
        /// <param name="data">The RASIC's data</param>
        /// <returns>The updated RASIC</returns>
        public ActivityRASIC Update(ActivityRASIC data)
        {
            return ConvertJsonToObject(Rest_Put(BaseApiUrl + "/" + Controller, data),
                typeof(ActivityRASIC)) as ActivityRASIC;
        }

        /// <summary>
        /// Deletes a RASIC.
        /// </summary>
        /// <param name="id">The RASIC primary key</param>
        /// <returns>Removed RASIC</returns>
        public ActivityRASIC Delete(Guid id)
        {
            // Server errors surface as the XimsExeption thrown by Rest_Delete; an empty body
            // yields null.
            return ConvertJsonToObject(Rest_Delete(
                $"{BaseApiUrl}/{Controller}/{id}"),
                typeof(ActivityRASIC)) as ActivityRASIC;
        }
    }
}
