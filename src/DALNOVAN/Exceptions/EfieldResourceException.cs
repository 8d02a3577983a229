using System;

namespace DALNOVAN.Exceptions
{
    /// <summary>
    /// Thrown when no free E-field is left for a value the configuration needs.
    /// </summary>
    public class EfieldResourceException : Exception
    {
        public EfieldResourceException(string message)
            : base(message)
        {
        }
    }
}
