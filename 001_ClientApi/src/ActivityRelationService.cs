using Entities;
using System;
using System.Collections.Generic;

namespace ClientApi
{
    /// <summary>
    /// Manages the relations between activities
    /// </summary>
    public class ActivityRelationService : BaseService
    {
        /// <summary>
        /// The REST API URL
        /// </summary>
        private readonly string BaseApiUrl;
        /// <summary>
        /// The name of the control that is managing the data.
        /// </summary>
        private readonly string Controller = "activityRelation";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseApiUrl">REST API Base URL</param>
        public ActivityRelationService(string baseApiUrl)
        {
            BaseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Returns the relations of a process.
        /// </summary>
        /// <param name="processId">The process primary key.</param>
        /// <returns>A list of relations.</returns>
        public List<ActivityRelation> GetListByProcess(Guid processId)
        {
            return ConvertJsonToObject(Rest_Get(
                $"{BaseApiUrl}/{Controller}/byprocess/{processId}"),
                typeof(List<ActivityRelation>)) as List<ActivityRelation>;
        }

        /// <summary>
        /// Creates a relation.
        /// </summary>
        /// <param name="data">The relation's data.</param>
        /// <returns>The created relation.</returns>
        public ActivityRelation Create(ActivityRelation data)
        {
            return ConvertJsonToObject(Rest_Post(BaseApiUrl + "/" + Controller, data),
                typeof(ActivityRelation)) as ActivityRelation;
        }

        /// <summary>
        /// Updates a relation.
        /// </summary>
        /// <param name="data">The relation's data.</param>
        /// <returns>The updated relation.</returns>
        public ActivityRelation Update(ActivityRelation data)
        {
            return ConvertJsonToObject(Rest_Put(BaseApiUrl + "/" + Controller, data),
                typeof(ActivityRelation)) as ActivityRelation;
        }

        /// <summary>
        /// Deletes a relation.
        /// </summary>
        /// <param name="id">The relation primary key.</param>
        /// <returns>The removed relation.</returns>
        public ActivityRelation Delete(Guid id)
        {
            return ConvertJsonToObject(Rest_Delete(
                $"{BaseApiUrl}/{Controller}/{id}"),
                typeof(ActivityRelation)) as ActivityRelation;
        }
    }
}
