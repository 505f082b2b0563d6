using Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ClientApi

{
    /// <summary>
    /// A service that manages actors
    /// </summary>
    public class ActorService : BaseService
    {
        /// <summary>
        /// The REST API URL
        /// </summary>
        private readonly string BaseApiUrl;
        /// <summary>
        /// The logged in actor
        /// </summary>
        public Actor CurrentActor { get; set; } = null;
        /// <summary>
        /// True if the actor has logged in.
        /// </summary>
        public bool IsLoggedIn
        {
            get
            {
                // Login state is held only here; the token is kept separately in the static
                // Common.Token.
                return CurrentActor != null;
            }
        }


        /// <summary>
        /// The name of the control managing the data.
        /// </summary>
        private readonly string Controller = "actor";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="baseApiUrl">REST API base URL</param>
        public ActorService(string baseApiUrl)
        {
            BaseApiUrl = baseApiUrl;
        }

        /// <summary>
        /// Authenticates and logins an actor.
        /// </summary>
        /// <param name="loginId">The user's LoginId</param>
        /// <param name="pwd">The user's password</param>
        /// <returns>If successfully authenticated a complete actor with token. Null if authentication failed.</returns>
        public ActorExt Login(string loginId, String pwd)
        {
            // BaseService.Login sends no Xims-Token header, since no token exists yet. The
            // password travels in the JSON body, together with the domain, machine and user names
            // of this process.
            var actor = ConvertJsonToObject(
                Login(BaseApiUrl + "/" + Controller + "/login",
                new ActorExt() {
                    LoginId = loginId,
                    Pwd = pwd,
                    DomainName = Environment.UserDomainName,
                    ComputerName = Environment.MachineName,
                    UserName = Environment.UserName
                }),
                typeof(ActorExt)) as ActorExt;

            // Both values are set even when actor is null, so a failed authentication with an
            // empty body ends any previous session. An error status throws before this point and
            // leaves the prior session in place.
            CurrentActor = actor;
            // Common.Token is static, so every service instance sends this token from now on.
            Common.Token = actor?.Token;
            return actor;
        }

        /// <summary>
        /// Authenticates and logins an actor.
        /// </summary>
        /// <param name="loginId">The user's LoginId.</param>
        /// <param name="pwd">The user's password.</param>
        /// <returns>If successfully authenticated a complete actor with token. Null if authentication failed.</returns>
        public Task<ActorExt> LoginAsync(string loginId, string pwd)
        {
            // Runs synchronously. The returned task is already complete, and exceptions are thrown
            // by the call itself rather than stored in the task.
            return Task.FromResult(Login(loginId, pwd));
        }

        /// <summary>
        /// Logouts the actor.
        /// </summary>
        public void Logout()
        {
            if (IsLoggedIn)
            {
                // The token is cleared only after this request, so the logout call still carries
                // it. If the request throws, the local session is not cleared.
                Rest_Put(BaseApiUrl + "/" + Controller + "/logout", CurrentActor);
            }
            Common.Token = null;
            CurrentActor = null;
        }

        /// <summary>
        /// Returns all actors.
        /// </summary>
        /// <returns>An actor list</returns>
        public List<Actor> GetList()
        {
            return ConvertJsonToObject(Rest_Get(BaseApiUrl + "/" + Controller),
                typeof(List<Actor>)) as List<Actor>;
        }

        /// <summary>
        /// Returns all actors.
        /// </summary>
        /// <returns>An actor list</returns>
        public Task<Actor[]> GetListAsync()
        {
            // An empty body makes GetList return null, and ToArray then throws
            // ArgumentNullException.
            return Task.FromResult(GetList().ToArray());
        }

        /// <summary>
        /// Returns an actor.
        /// </summary>
        /// <param name="id">The actor primary keys.</param>
        /// <returns>A complete actor or null if not found</returns>

        public Actor Get(Guid id)
        {
            return ConvertJsonToObject(Rest_Get(
                $"{BaseApiUrl}/{Controller}/{id}"),
                typeof(Actor)) as Actor;
        }

        /// <summary>
        /// Updates an actor.
        /// </summary>
        /// <param name="data">The actor's data</param>
        /// <returns>The updates actor</returns>
        public Actor Update(Actor data)
        {
            return ConvertJsonToObject(Rest_Put(BaseApiUrl + "/" + Controller, data),
                typeof(Actor)) as Actor;
        }
        /// <summary>
        /// Creates a new actor.
        /// </summary>
        /// <param name="data">The actor's data</param>
        /// <returns>The created actor</returns>
        public Actor Create(Actor data)
        {
            return ConvertJsonToObject(Rest_Post(BaseApiUrl + "/" + Controller, data),
                typeof(Actor)) as Actor;
        }
        /// <summary>
        /// Resets an actor's password.
        /// </summary>
        /// <param name="id">The user's ID</param>
        /// <returns>The updated actor.</returns>
        public Actor ResetPassword(Guid id)
        {
            // The Guid is sent as a JSON string in the body, not in the URL.
            return ConvertJsonToObject(Rest_Put(BaseApiUrl + "/" + Controller + "/reset", id),
                typeof(Actor)) as Actor;
        }
        /// <summary>
        /// Changed the password.
        /// </summary>
        /// <param name="loginId">User name.</param>
        /// <param name="oldPwd">The original password.</param>
        /// <param name="newPwd">The new password.</param>
        /// <returns>the updated actor.</returns>
        public Actor ChangePassword(string loginId, string oldPwd, string newPwd)
        {
            // Each value is escaped, so "a/b" becomes "a%2Fb" and stays one path segment. A null
            // argument makes EscapeDataString throw. No body is sent.
            return ConvertJsonToObject(Rest_Put(BaseApiUrl + "/" + Controller
                 + "/changepassword/" + Uri.EscapeDataString(loginId) + "/" + Uri.EscapeDataString(oldPwd)
                 + "/" + Uri.EscapeDataString(newPwd)),
                 typeof(Actor)) as Actor;
        }

        /// <summary>
        /// Deletes an actor.
        /// </summary>
        /// <param name="id">The actor primary key.</param>
        /// <returns>The removed actor.</returns>
        public Actor Delete(Guid id)
        {
            return ConvertJsonToObject(Rest_Delete(
                $"{BaseApiUrl}/{Controller}/{id}"),
                typeof(Actor)) as Actor;
        }
    }
}
