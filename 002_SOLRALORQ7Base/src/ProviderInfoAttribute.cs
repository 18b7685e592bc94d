namespace SOLRALOR.Q7.Base
{
    using System;

    /// <summary>
    /// Implements the attribute decorating a provider class specifying its 
    /// unique identifier
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ProviderInfoAttribute : Attribute
    {
        /// <summary>
        /// Unique id of the provider
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// Comment
        /// </summary>
        public string Comment { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">UID of provider specified in Guid string format</param>
        /// <param name="comment">Comment</param>
        public ProviderInfoAttribute(string id, string comment)
        {
            // Throws FormatException if id is not a valid Guid string, so a bad literal is
            // detected when the attribute is read.
            Id = new Guid(id);
            Comment = comment;
        }

    }
}
