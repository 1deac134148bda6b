/*
 * Compares the running system's major and minor version from Environment.OSVersion against a
 * requested minimum.
 */
using System;

namespace Ellemex.Framework.UXLibrary.Helper
{
    public static class OSVersionHelper
    {
        public static Boolean IsWindowsVersionOrGreater(Int32 wMajorVersion, Int32 wMinorVersion, String wServicePackMajor = "")
        {
            if (Environment.OSVersion.Version.Major > wMajorVersion)
                return true;

            // For example, on version 6.1 a request for 6.2 returns false, while a request for 6.0
            // or 5.1 returns true.
            if (Environment.OSVersion.Version.Major == wMajorVersion && Environment.OSVersion.Version.Minor >= wMinorVersion)
                return true;

            return false;
        }
    }
}
