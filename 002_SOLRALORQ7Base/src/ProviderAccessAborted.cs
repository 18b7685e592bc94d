/*
 * Internal exception type that carries no message or data beyond what Exception itself provides.
 */
using System;

namespace SOLRALOR.Q7.Base
{
    internal class ProviderAccessAborted : Exception
    {
        public ProviderAccessAborted()
        {
        }
    }
}
