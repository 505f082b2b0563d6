using System;

namespace ClientApi
{
    /// <summary>
    /// Contains common information for the client service.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Authentication token.
        /// </summary>
        public static Guid? Token { get; set; }
    }
}
