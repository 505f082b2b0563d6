using Entities;
using System;
using System.Collections.Generic;

namespace ClientApi
{
    /// <summary>
    /// A service that manages folders.
    /// </summary>
    public class FolderService : BaseService
    {
        /// <summary>
        /// The REST API URL
        /// </summary>
        private readonly string BaseApiUrl;
        /// <summary>
        /// The name of the control that is managing the data.
        /// </summary>
        private readonly string Controller = "folder";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseApiUrl">REST API Base URL</param>
        public FolderService(string baseApiUrl)
        {
            // Expected without a trailing slash, since every route adds one after it.
            BaseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Returns a folder.
        /// </summary>
        /// <param name="id">The folder primary key.</param>
        /// <returns>A complete folder or null if not found</returns>
        public Folder Get(Guid id)
        {
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/{id}"),
                typeof(Folder)) as Folder;
        }

        /// <summary>
        /// Returns all folders.
        /// </summary>
        /// <returns>A list of all folders</returns>
        public List<Folder> GetList()
        {
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}"),
                typeof(List<Folder>)) as List<Folder>;
        }

        /// <summary>
        /// Returns all the Folders with no parent.
        /// </summary>
        /// <returns>A list of root goups.</returns>
        public List<Folder> GetRoots()
        {
            // Roots are the folders without a parent. An empty body yields null.
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/roots"),
                typeof(List<Folder>)) as List<Folder>;
        }

        /// <summary>
        /// Returns all the children and their grand-children. It returns uncontrolled recusion.
        /// </summary>
        /// <param name="id">The Folders primary key.</param>
        /// <returns>A list of children.</returns>
        public List<Folder> GetChildren(Guid id)
        {
            // One request returns all descendants, not only the direct children.
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/children/{id}"),
                typeof(List<Folder>)) as List<Folder>;
        }

        /// <summary>
        /// Returns an hierarchical tree of Folders. 
        /// </summary>
        /// <returns>A list of folders, the root of the tree components.</returns>
        public List<Folder> GetTree()
        {
            return ConvertJsonToObject(
                Rest_Get($"{BaseApiUrl}/{Controller}/tree"),
                typeof(List<Folder>)) as List<Folder>;
        }

        /// <summary>
        /// Creates a folder.
        /// </summary>
        /// <param name="data">The folder's data.</param>
        /// <returns>The created folder.</returns>
        public Folder Create(Folder data)
        {
            return ConvertJsonToObject(
                Rest_Post(BaseApiUrl + "/" + Controller, data),
                typeof(Folder)) as Folder;
        }

        /// <summary>
        /// Updates a folder.
        /// </summary>
        /// <param name="data">The folder's data.</param>
        /// <returns>The updated folder.</returns>
        public Folder Update(Folder data)
        {
            // No id is put in the URL, so the server identifies the folder from the body.
            return ConvertJsonToObject(
                 Rest_Put(BaseApiUrl + "/" + Controller, data),
                 typeof(Folder)) as Folder;
        }

        /// <summary>
        /// Move the folder and its descendants to another part of the tree.
        /// </summary>
        /// <param name="id">The folder being moved.</param>
        /// <param name="parentId">The new parent where the folder is being moved to.</param>
        public void MoveFolder(Guid id, Guid parentId)
        {
            try 
            {
                // PUT with no body, so both ids travel in the path. The response body is ignored,
                // and nothing is returned even on success.
                Rest_Put($"{BaseApiUrl}/{Controller}/movefolder/{id}/{parentId}");
            }
            catch (XimsExeption ex)
            {
                //Delega para cima
                throw new XimsExeption(ex.Id, ex.Message);
            }
            catch (Exception ex)
            {
                // Other exceptions, including the AggregateException raised by the blocking HTTP
                // call, propagate unchanged.
                throw ex;
            }
        }

        /// <summary>
        /// Moves a process and all its resources to another folder.
        /// </summary>
        /// <param name="processId">The process being moved.</param>
        /// <param name="oldFolderId">The folder's where the process belonged to.</param>
        /// <param name="newFolderId">The folder where the process is being moved to.</param>
        public void MoveProcess(Guid processId, Guid oldFolderId, Guid newFolderId)
        {
            try
            {
                // The path order is process, then old folder, then new folder. Unlike
                // ProcessService.Move, this uses a PUT with no body.
                Rest_Put($"{BaseApiUrl}/{Controller}/moveprocess/{processId}/{oldFolderId}/{newFolderId}");
            }
            catch (XimsExeption ex)
            {
                //Delega para cima
                throw new XimsExeption(ex.Id, ex.Message);
            }
            catch (Exception ex)
            {
                // Other exceptions propagate unchanged.
                throw ex;
            }
        }

        /// <summary>
        /// Deletes a folder.
        /// </summary>
        /// <param name="id">The folder primary key.</param>
        public void Delete(Guid id)
        {
            try
            {
                // Unlike the other services' Delete, the response body is not parsed, so its
                // content cannot cause an error here.
                Rest_Delete($"{BaseApiUrl}/{Controller}/{id}");
            }
            catch (XimsExeption ex)
            {
                //Delega para cima
                throw new XimsExeption(ex.Id, ex.Message);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
