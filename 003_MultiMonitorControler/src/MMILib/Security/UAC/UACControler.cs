using System.Security.Principal;

namespace MMILib.Security.UAC
{
    /// <summary>
    /// User account control.
    /// </summary>
    public class UACControler
    {
        /// <summary>
        /// True when the program runs with the rights of the administrators group.
        /// </summary>
        public static bool IsAdministrator()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
