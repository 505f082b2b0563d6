using Entities;
using System;
using System.Collections.Generic;

namespace ClientApi
{
    /// <summary>
    /// A service that manages classes.
    /// </summary>
    public class ClassService : BaseService
    {
        /// <summary>
        /// The REST API URL
        /// </summary>
        private readonly string BaseApiUrl;
        /// <summary>
        /// The name of the control that is managing the data.
        /// </summary>
        private readonly string Controller = "class";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseApiUrl">REST API Base URL</param>
        public ClassService(string baseApiUrl)
        {
            // Expected without a trailing slash, since every route adds one after it.
            BaseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Returns a class.
        /// </summary>
        /// <param name="id">The class primary key.</param>
        /// <returns>A complete class or null if not found</returns>
        public Class Get(Guid id)
        {
            // Returns null when the server sends an empty body.
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/{id}"),
                typeof(Class)) as Class;
        }

        /// <summary>
        /// Returns all classes.
        /// </summary>
        /// <returns>A list of all classes</returns>
        public List<Class> GetList()
        {
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}"),
                typeof(List<Class>)) as List<Class>;
        }


        /// <summary>
        /// Returns all the classes with no parent.
        /// </summary>
        /// <returns>A list of root goups.</returns>
        public List<Class> GetRoots()
        {
            // Roots are the classes without a parent. An empty body gives null, not an empty list.
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/roots"),
                typeof(List<Class>)) as List<Class>;
        }

        /// <summary>
        /// Returns all the children and their grand-children. It returns uncontrolled recusion.
        /// </summary>
        /// <param name="id">The class primary key.</param>
        /// <returns>A list of children.</returns>
        public List<Class> GetChildren(Guid id)
        {
            // One request returns all descendants, not only the direct children.
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/children/{id}"),
                typeof(List<Class>)) as List<Class>;
        }

        /// <summary>
        /// Returns an hierarchical tree of classes. 
        /// </summary>
        /// <returns>A list of classes, the root of the tree components.</returns>
        public List<Class> GetTree()
        {
            // The list holds the roots of the tree. An empty body gives null.
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/tree"),
                typeof(List<Class>)) as List<Class>;
        }

        /// <summary>
        /// Creates a new class.
        /// </summary>
        /// <param name="data">The class's data.</param>
        /// <returns>The created class.</returns>
        public Class Create(Class data)
        {

            return ConvertJsonToObject(
                Rest_Post(BaseApiUrl + "/" + Controller, data),
                typeof(Class)) as Class;
        }

        /// <summary>
        /// Updates a class.
        /// </summary>
        /// <param name="data">The class's data.</param>
        /// <returns>The updated class.</returns>
        public Class Update(Class data)
        {
            // No id is put in the URL, so the server identifies the class from the body.
            return ConvertJsonToObject(
                 Rest_Put(BaseApiUrl + "/" + Controller, data),
                 typeof(Class)) as Class;
        }

        /// <summary>
        /// Deletes a class. 
        /// </summary>
        /// <param name="id">The class primary key.</param>
        public void Delete(Guid id)
        {

            // No class is returned, but the response is still parsed, so a malformed body raises
            // XimsExeption with Id 0.
            try
            {
                ConvertJsonToObject(
                    Rest_Delete($"{BaseApiUrl}/{Controller}/{id}"),
                    typeof(Class));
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
    }
}
