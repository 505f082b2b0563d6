using Entities;
using System;
using System.Collections.Generic;

namespace ClientApi
{
    /// <summary>
    /// Manages software processes
    /// </summary>
    public class ProcessService : BaseService
    {
        /// <summary>
        /// The REST API URL
        /// </summary>
        private readonly string BaseApiUrl;
        /// <summary>
        /// The name of the control that is managing the data.
        /// </summary>
        private readonly string Controller = "process";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseApiUrl">REST API Base URL</param>
        public ProcessService(string baseApiUrl)
        {
            // Expected without a trailing slash, since every route adds one after it.
            BaseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Returns a process.
        /// </summary>
        /// <param name="id">The process primary key.</param>
        /// <returns>A complete process or null if not found.</returns>
        public Process Get(Guid id)
        {
            return ConvertJsonToObject(Rest_Get(
                $"{BaseApiUrl}/{Controller}/{id}"),
                typeof(Process)) as Process;
        }

        /// <summary>
        /// Returns all processes.
        /// </summary>
        /// <returns>A list of all processes.</returns>
        public List<Process> GetList()
        {
            return ConvertJsonToObject(Rest_Get(BaseApiUrl + "/" + Controller),
                typeof(List<Process>)) as List<Process>;
        }

        /// <summary>
        /// Returns a process according to a folder.
        /// </summary>
        /// <param name="folderId">The folder primary key.</param>
        /// <returns>A list of processes in that folder.</returns>
        public List<Process> GetListByFolder(Guid folderId)
        {
            // The server filters by the folder id. An empty body gives null, not an empty list.
            return ConvertJsonToObject(Rest_Get(
                $"{BaseApiUrl}/{Controller}/byfolder/{folderId}"),
                typeof(List<Process>)) as List<Process>;
        }

        /// <summary>
        /// Returns the JSON data for generating a report.
        /// </summary>
        /// <param name="id">The procss primary key.</param>
        /// <returns>The report's JSON data.</returns>
        public string GetReport(Guid id)
        {
            // The raw body is returned without being deserialized, so an empty body gives "" here
            // rather than null.
            return Rest_Get(
                $"{BaseApiUrl}/{Controller}/report/{id}");
        }

        /// <summary>
        /// Creates a new process.
        /// </summary>
        /// <param name="data">The process's data.</param>
        /// <returns>The process.</returns>
        public Process Create(Process data)
        {
            return ConvertJsonToObject(Rest_Post(BaseApiUrl + "/" + Controller, data),
                typeof(Process)) as Process;
        }

        /// <summary>
        /// Create a new process in a specific folder.
        /// </summary>
        /// <param name="data">The process's data.</param>
        /// <param name="folderId">The folder primary key.</param>
        /// <returns>The process.</returns>
        public Process Create(Process data, Guid folderId)
        {
            // Same path shape as Get and Delete by id, told apart by the POST verb. Here the Guid
            // is the folder, not the process.
            return ConvertJsonToObject(Rest_Post(
                $"{BaseApiUrl}/{Controller}/{folderId}", data),
                typeof(Process)) as Process;
        }

        /// <summary>
        /// Moves a process to another folder.
        /// </summary>
        /// <param name="data">The process's data.</param>
        /// <param name="oldFolderI">The old or current folder.</param>
        /// <param name="newFolderId">The new folder.</param>
        /// <returns>The process.</returns>
        public Process Move(Process data, Guid oldFolderI, Guid newFolderId)
        {
            // Uses POST with the process in the body, where FolderService.MoveProcess uses a PUT
            // with no body. The old folder comes before the new one in the path.
            return ConvertJsonToObject(Rest_Post(
                $"{BaseApiUrl}/{Controller}/move/{oldFolderI}/{newFolderId}", data),
                typeof(Process)) as Process;
        }

        /// <summary>
        /// Updates a process.
        /// </summary>
        /// <param name="data">The process's data.</param>
        /// <returns>The process.</returns>
        public Process Update(Process data)
        {
            return ConvertJsonToObject(Rest_Put(BaseApiUrl + "/" + Controller, data),
                typeof(Process)) as Process;
        }

        /// <summary>
        /// Deletes a process.
        /// </summary>
        /// <param name="id">The process primary key.</param>
        public void Delete(Guid id)
        {
            // No process is returned, but the body is still parsed, so a malformed reply raises
            // XimsExeption with Id 0.
            try 
            {
                ConvertJsonToObject(
                    Rest_Delete($"{BaseApiUrl}/{Controller}/{id}"),
                    typeof(Process));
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
    }
}
