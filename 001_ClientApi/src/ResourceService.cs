using Entities;
using System;
using System.Collections.Generic;

namespace ClientApi
{
    /// <summary>
    /// Manages software resources.
    /// </summary>
    public class ResourceService : BaseService
    {
        #region Fields

        /// <summary>
        /// The REST API Url.
        /// </summary>
        private readonly string BaseApiUrl;
        /// <summary>
        /// The name of the control that is managing the data.
        /// </summary>
        private readonly string Controller = "resource";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseApiUrl">The REST API base url.</param>
        public ResourceService(string baseApiUrl)
        {
            // Expected without a trailing slash, since every route adds one after it.
            BaseApiUrl = baseApiUrl;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns an resource.
        /// </summary>
        /// <param name="id">The resource primary key.</param>
        /// <returns>The resource.</returns>
        public Resource Get(Guid id)
        {
            // Returns null when the server sends an empty body.
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/{id}"),
                typeof(Resource)) as Resource;
        }

        /// <summary>
        /// Returns all resources.
        /// </summary>
        /// <returns>A list of all resources.</returns>
        public List<Resource> GetList()
        {
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}"),
                typeof(List<Resource>)) as List<Resource>;
        }

        /// <summary>
        /// Creates a resource.
        /// </summary>
        /// <param name="data">The object being created.</param>
        /// <returns>The new resource.</returns>
        public Resource Create(Resource data)
        {
            return ConvertJsonToObject(
                Rest_Post(BaseApiUrl + "/" + Controller, data),
                typeof(Resource)) as Resource;
        }

        /// <summary>
        /// Updates a resource.
        /// </summary>
        /// <param name="data">The object being updated.</param>
        /// <returns>The updates resource.</returns>
        public Resource Update(Resource data)
        {
            // No id is put in the URL, so the server identifies the resource from the body.
            return ConvertJsonToObject(
                Rest_Put(BaseApiUrl + "/" + Controller, data),
                typeof(Resource)) as Resource;
        }

        /// <summary>
        /// Deletes a resource.
        /// </summary>
        /// <param name="id">The resource primary key.</param>
        public void Delete(Guid id)
        {
            try
            {
                // Nothing is returned, but the response is still parsed, so a malformed body
                // raises XimsExeption with Id 0.
                ConvertJsonToObject(
                    Rest_Delete($"{BaseApiUrl}/{Controller}/{id}"),
                    typeof(Resource));
            }
            catch (XimsExeption ex)
            {
                //Delega para cima
                throw new XimsExeption(ex.Id, ex.Message);
            }
            catch (Exception ex)
            {
                // Other exceptions, including the AggregateException raised by the blocking HTTP
                // call, propagate to the caller.
                throw ex;
            }

        }

        #endregion
    }
}
