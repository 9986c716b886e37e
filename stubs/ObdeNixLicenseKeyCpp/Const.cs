// Stand-in for ObdeNixLicenseKeyCpp, the native library that holds the vendor's licence
// private key, which this repository does not have. It holds no key: each call returns a
// fresh random value that no issued licence key matches, so every licence key is refused.
using System;

namespace ObdeNixLicenseKeyCpp
{
    public class Const
    {
        public string GetDefaultLicensePrivateKey()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
