using System;

namespace Branono
{

    /// <summary>
    /// Basic Exception for Branono Library.
    /// </summary>
    public class BranonoLibraryException : Exception
    {
        public BranonoLibraryException(string message)
            : base(message)
        {
        }
    }
}
