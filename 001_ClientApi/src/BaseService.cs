/*
 * Wraps the blocking HTTP calls that every service in this client makes against the REST API,
 * along with the JSON handling around them. Login sends credentials without a token. The Rest_
 * methods attach Common.Token as the Xims-Token header, which ActorService.Login fills in from the
 * login response. Each call opens its own HttpClient and blocks on .Result. On a non-success
 * status, each call turns the Xims-ErrorCode and Xims-ErrorMessage headers into an XimsExeption
 * through GetResponseHeader. The raw body comes back as a string, which the derived services pass
 * to ConvertJsonToObject using the same options from GetJsonOptions.
 */
using Entities;
using System;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ClientApi
{
    /// <summary>
    /// Contains common methods used by all services.
    /// </summary>
    public class BaseService
    {
        #region REST Methods
        /// <summary>
        /// Sends the login data without an authentication token.
        /// </summary>
        /// <param name="url">The URL</param>
        /// <param name="data">The login data.</param>
        /// <returns>The response body.</returns>
        internal static string Login(string url, object data)
        {
            // A fresh client is created and disposed on every call, so nothing is shared between
            // requests.
            using (var client = new HttpClient())
            {
                var options = GetJsonOptions();

                // Serializing with typeof(object) writes the properties of the runtime type. Null
                // properties are left out because of WhenWritingNull.
                var content = new StringContent(JsonSerializer.Serialize(data, typeof(object), options),
                    Encoding.UTF8, "application/json");
                // Login goes out as a PUT with no Xims-Token header, and .Result blocks the caller
                // until the server answers.
                var r = client.PutAsync(url, content).Result;
                if (!r.IsSuccessStatusCode)
                {
                    // If the code header is missing or not an integer, TryParse leaves id at 0;
                    // for example, a 401 carrying neither header throws XimsExeption(0,
                    // r.ReasonPhrase), such as "Unauthorized".
                    int.TryParse(GetResponseHeader(r, "Xims-ErrorCode"), out int id);
                    string message = GetResponseHeader(r, "Xims-ErrorMessage");
                    throw new XimsExeption(id, message == "" ? r.ReasonPhrase : message);
                }

                // On success the body is returned unparsed, and the caller chooses the target
                // type.
                return r.Content.ReadAsStringAsync().Result;
            }
        }
        
        /// <summary>
        /// Creates a new object.
        /// </summary>
        /// <param name="url">The URL</param>
        /// <param name="data">The data object being modified..</param>
        /// <returns>The response body.</returns>
        internal static string Rest_Post(string url, object data)
        {
            using (var client = new HttpClient())
            {

                // Common.Token is a nullable Guid, so before any login ToString() gives an empty
                // header value instead of throwing.
                client.DefaultRequestHeaders.Add("Xims-Token", Common.Token.ToString());

                var options = GetJsonOptions();

                var content = new StringContent(JsonSerializer.Serialize(data, typeof(object), options),
                    Encoding.UTF8, "application/json");
                // The error handling below matches Login, so a failed status on any REST call
                // surfaces as XimsExeption.
                var r = client.PostAsync(url, content).Result;
                if (!r.IsSuccessStatusCode)
                {
                    int.TryParse(GetResponseHeader(r, "Xims-ErrorCode"), out int id);
                    string message = GetResponseHeader(r, "Xims-ErrorMessage");
                    throw new XimsExeption(id, message == "" ? r.ReasonPhrase : message);
                }

                return r.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// Retrives data.
        /// </summary>
        /// <param name="url">The URL</param>
        /// <returns>The response body.</returns>
        internal static string Rest_Get(string url)
        {
            using (var client = new HttpClient())
            {
                // The token header is added per client because each request builds its own
                // HttpClient.
                client.DefaultRequestHeaders.Add("Xims-Token", Common.Token.ToString());
                // A GET carries no body, so no serializer options are needed here.
                var r = client.GetAsync(url).Result;
                if (!r.IsSuccessStatusCode)
                {
                    int.TryParse(GetResponseHeader(r, "Xims-ErrorCode"), out int id);
                    string message = GetResponseHeader(r, "Xims-ErrorMessage");
                    throw new XimsExeption(id, message == "" ? r.ReasonPhrase : message);
                }

                return r.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// Deletes data.
        /// </summary>
        /// <param name="url">The URL</param>
        /// <returns>The response body.</returns>
        internal static string Rest_Delete(string url)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Xims-Token", Common.Token.ToString());
                var r = client.DeleteAsync(url).Result;
                if (!r.IsSuccessStatusCode)
                {
                    int.TryParse(GetResponseHeader(r, "Xims-ErrorCode"), out int id);
                    string message = GetResponseHeader(r, "Xims-ErrorMessage");
                    throw new XimsExeption(id, message == "" ? r.ReasonPhrase : message);
                }

                // A DELETE may answer with an empty body, which ConvertJsonToObject turns into
                // null for the callers.
                return r.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// Modifies data.
        /// </summary>
        /// <param name="url">The URL</param>
        /// <param name="data">The data object being modifies</param>
        /// <returns>The response body.</returns>
        internal static string Rest_Put(string url, object data)
        {
            using (var client = new HttpClient())
            {

                client.DefaultRequestHeaders.Add("Xims-Token", Common.Token.ToString());

                var options = GetJsonOptions();

                var content = new StringContent(JsonSerializer.Serialize(data, typeof(object), options),
                    Encoding.UTF8, "application/json");
                var r = client.PutAsync(url, content).Result;
                if (!r.IsSuccessStatusCode)
                {
                    int.TryParse(GetResponseHeader(r, "Xims-ErrorCode"), out int id);
                    string message = GetResponseHeader(r, "Xims-ErrorMessage");
                    throw new XimsExeption(id, message == "" ? r.ReasonPhrase : message);
                }

                return r.Content.ReadAsStringAsync().Result;
            }
        }

        /// <summary>
        /// Modifies data.
        /// </summary>
        /// <param name="url">The URL</param>
        /// <returns>The response body.</returns>
        internal static string Rest_Put(string url)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Xims-Token", Common.Token.ToString());

                // Null content sends the PUT with no body, so only the URL path carries the
                // arguments, as in FolderService.MoveFolder.
                var r = client.PutAsync(url, null).Result;
                if (!r.IsSuccessStatusCode)
                {
                    int.TryParse(GetResponseHeader(r, "Xims-ErrorCode"), out int id);
                    string message = GetResponseHeader(r, "Xims-ErrorMessage");
                    throw new XimsExeption(id, message == "" ? r.ReasonPhrase : message);
                }

                return r.Content.ReadAsStringAsync().Result;
            }
        }
        #endregion

        /// <summary>
        /// Gets the serialization JSON.
        /// </summary>
        /// <returns>Returns the JSON options.</returns>
        private static JsonSerializerOptions GetJsonOptions()
        {
            // A new options object is built on each call. Case-insensitive matching lets JSON
            // property names differ in casing from the entity properties when reading.
            return new JsonSerializerOptions()
            {
                PropertyNameCaseInsensitive = true,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
            };
        }

        /// <summary>
        /// Converts a JSON string to an object.
        /// </summary>
        /// <param name="json">The JSON data.</param>
        /// <param name="type">The class (object) being converted.</param>
        /// <returns>The converted object, or null for an empty body.</returns>
        internal static object ConvertJsonToObject(string json, Type type)
        {
            // An empty or null body becomes null rather than a parse error, which is how the
            // service Get methods can return null.
            if ((json == null) || (json == ""))
                return null;
            var jsonOptions = GetJsonOptions();

            try
            {
                return JsonSerializer.Deserialize(json, type, jsonOptions);
            }
            catch (Exception ex)
            {
                // Any deserialization failure is rethrown as XimsExeption with code 0 and only the
                // message, so the original exception type and stack are not kept.
                throw new XimsExeption(0, ex.Message);
            }
        }

        /// <summary>
        /// Gets header.
        /// </summary>
        /// <param name="response">The response data.</param>
        /// <param name="headerName">The header name.</param>
        /// <returns>Returns a headers.</returns>
        private static string GetResponseHeader(HttpResponseMessage response, string headerName)
        {
            try
            {
                // GetValues throws when the header is absent; the catch turns that into an empty
                // string, which callers treat as no message.
                var head = response.Headers.GetValues(headerName);
                var ret = new StringBuilder();
                // Several values of the same header are joined with no separator.
                foreach (var h in head)
                    ret.Append(h);
                return ret.ToString();
            }
            catch 
            {
                return "";
            }
        }
    }
}
