using Entities;
using System;
using System.Collections.Generic;

namespace ClientApi
{
    /// <summary>
    /// Manages activities
    /// </summary>
    public class ActivityService : BaseService
    {
        /// <summary>
        /// The REST API URL
        /// </summary>
        private readonly string BaseApiUrl;
        /// <summary>
        /// The name of the control that is managing the data.
        /// </summary>
        private readonly string Controller = "activity";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseApiUrl">REST API Base URL</param>
        public ActivityService(string baseApiUrl)
        {
            // Expected without a trailing slash, since every route adds one after it.
            BaseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Returns an activity.
        /// </summary>
        /// <param name="id">The activity primary key.</param>
        /// <returns>A complete activity or null if not found.</returns>
        public Activity Get(Guid id)
        {
            // Returns null when the server answers with an empty body.
            return ConvertJsonToObject(Rest_Get(
                $"{BaseApiUrl}/{Controller}/{id}"),
                typeof(Activity)) as Activity;
        }

        /// <summary>
        /// Returns all activities.
        /// </summary>
        /// <returns>A list of all activities.</returns>
        public List<Activity> GetList()
        {
            // The whole list is fetched in one request; the result is null on an empty body, not
            // an empty list.
            return ConvertJsonToObject(Rest_Get(BaseApiUrl + "/" + Controller),
                typeof(List<Activity>)) as List<Activity>;
        }

        /// <summary>
        /// Returns all activities in a process.
        /// </summary>
        /// <returns>A list of all activities in a process.</returns>
        public List<Activity> GetListByProcess(Guid processId)
        {
            // The process id goes in the path as a hyphenated Guid, and the filtering happens on
            // the server.
            return ConvertJsonToObject(Rest_Get(
                $"{BaseApiUrl}/{Controller}/byprocess/{processId}"),
                typeof(List<Activity>)) as List<Activity>;
        }

        /// <summary>
        /// Creates a new activity.
        /// </summary>
        /// <param name="data">The activity's data.</param>
        /// <returns>The activity</returns>
        public Activity Create(Activity data)
        {
            return ConvertJsonToObject(Rest_Post(BaseApiUrl + "/" + Controller, data),
                typeof(Activity)) as Activity;
        }

        /// <summary>
        /// Creates a new activity in a specific process.
        /// </summary>
        /// <param name="data">The activity's data.</param>
        /// <param name="processId">The process identifier.</param>
        /// <returns>The activity.</returns>
        public Activity Create(Activity data, Guid processId)
        {
            // Same path shape as Get and Delete by id, told apart only by the POST verb. Here the
            // Guid names the process, not the activity.
            return ConvertJsonToObject(Rest_Post(
                $"{BaseApiUrl}/{Controller}/{processId}", data),
                typeof(Activity)) as Activity;
        }

        /// <summary>
        /// Updates an activity.
        /// </summary>
        /// <param name="data">The activity's data.</param>
        /// <returns>The updated activity.</returns>

        public Activity Update(Activity data)
        {
            // No id is put in the URL, so the server has to find the activity from the body.
            return ConvertJsonToObject(Rest_Put(BaseApiUrl + "/" + Controller, data),
                typeof(Activity)) as Activity;
        }

        /// <summary>
        /// Deletes an activity.
        /// </summary>
        /// <param name="id">The activity primary key.</param>
        /// <returns>The removed activity.</returns>

        public Activity Delete(Guid id)
        {
            // The removed activity is deserialized from the response; an empty body yields null.
            return ConvertJsonToObject(Rest_Delete(
                $"{BaseApiUrl}/{Controller}/{id}"),
                typeof(Activity)) as Activity;
        }
    }
}
