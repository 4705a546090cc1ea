/*
 * Exposes SHA512 by forwarding to doSHA512, which throws NotImplementedException unless a subclass
 * overrides it.
 */
using System;

namespace Cyteno.Core.Services
{
    public class HashImpl : Hash
    {
        protected virtual string doSHA512(string input)
        {
            throw new NotImplementedException();
        }

        public string SHA512(string input)
        {
            return doSHA512(input);
        }
    }
}
