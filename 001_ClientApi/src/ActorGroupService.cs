using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ClientApi
{
    /// <summary>
    /// A service that manages actor groups.
    /// </summary>
    public class ActorGroupService : BaseService
    {
        /// <summary>
        /// The REST API URL
        /// </summary>
        private readonly string BaseApiUrl;
        /// <summary>
        /// The name of the control that is managing the data.
        /// </summary>
        private readonly string Controller = "actorgroup";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseApiUrl">REST API Base URL</param>
        public ActorGroupService(string baseApiUrl)
        {
            // Expected without a trailing slash, since every route adds one after it.
            BaseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Returns an actor group.
        /// </summary>
        /// <param name="id">The actor group primary key.</param>
        /// <returns>A complete actor group or null if not found</returns>
        public ActorGroup Get(Guid id)
        {
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/{id}"),
                typeof(ActorGroup)) as ActorGroup;
        }

        /// <summary>
        /// Returns all actor groups.
        /// </summary>
        /// <returns>A list of all actors groups</returns>
        public List<ActorGroup> GetList()
        {
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}"),
                typeof(List<ActorGroup>)) as List<ActorGroup>;
        }


        /// <summary>
        /// Returns all the actor groups with no parent.
        /// </summary>
        /// <returns>A list of root goups.</returns>
        public List<ActorGroup> GetRoots()
        {
            // Roots are the groups with no parent. An empty body gives null rather than an empty
            // list.
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/roots"),
                typeof(List<ActorGroup>)) as List<ActorGroup>;
        }

        /// <summary>
        /// Returns all the children and their grand-children. It returns uncontrolled recusion.
        /// </summary>
        /// <param name="id">The actor group primary key.</param>
        /// <returns>A list of children.</returns>
        public List<ActorGroup> GetChildren(Guid id)
        {
            // One request returns all descendants, not only the direct children.
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/children/{id}"),
                typeof(List<ActorGroup>)) as List<ActorGroup>;
        }

        /// <summary>
        /// Returns an hierarchical tree of actor groups. 
        /// </summary>
        /// <returns>A list of actor groups, the root of the tree components.</returns>
        public List<ActorGroup> GetTree()
        {
            // The list holds the roots of the tree. An empty body gives null.
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/tree"),
                typeof(List<ActorGroup>)) as List<ActorGroup>;
        }

        /// <summary>
        /// Retuns an hierarcy tree starting from a specific actor group. 
        /// </summary>
        /// <param name="id">The actors group primary key.</param>
        /// <returns>A list containing the group (root) and descendants (depth level)</returns>
        public List<ActorGroup> GetTreeFromParent(Guid id)
        {
            // Unlike GetChildren, the list also holds the starting group itself.
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/TreeFromParent/{id}"),
                typeof(List<ActorGroup>)) as List<ActorGroup>;
        }

        /// <summary>
        /// Creates a new actor group.
        /// </summary>
        /// <param name="data">The actor group's data.</param>
        /// <returns>The created actor group.</returns>
        public ActorGroup Create(ActorGroup data)
        {

            return ConvertJsonToObject(
                Rest_Post(BaseApiUrl + "/" + Controller, data),
                typeof(ActorGroup)) as ActorGroup;
        }

        /// <summary>
        /// Updates an actor group.
        /// </summary>
        /// <param name="data">The actor group's data.</param>
        /// <returns>The updated actor group.</returns>
        public ActorGroup Update(ActorGroup data)
        {
            // No id is put in the URL, so the server identifies the group from the body.
            return ConvertJsonToObject(
                 Rest_Put(BaseApiUrl + "/" + Controller, data),
                 typeof(ActorGroup)) as ActorGroup;
        }

        /// <summary>
        /// Deletes an actor group. 
        /// </summary>
        /// <param name="id">The actor group primary key.</param>
        public void Delete(Guid id)
        {
            // No group is returned, but the response is still parsed, so a malformed body raises
            // XimsExeption with Id 0.
            try 
            {
                ConvertJsonToObject(
                    Rest_Delete($"{BaseApiUrl}/{Controller}/{id}"),
                    typeof(ActorGroup));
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
