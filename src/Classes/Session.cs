/*
 * Keeps one process-wide culture name, empty until a caller assigns it.
 */
#region

using System.Security.Principal;

#endregion

namespace Torritix.Services.PHome.AutoUpdate.Classes
{
    public static class Session
    {
        public static string CultureName = string.Empty;
    }
}
