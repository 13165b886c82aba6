/*
 * Reports the process's rights as the 権限 enum. Administrotr asks UACControler.IsAdministrator and
 * returns 管理者 only when it returns true; false or any exception gives 権限無し. GetPermission returns
 * 管理者 without any check.
 */
using System.Security.Principal;

namespace MultiMonitorControler.NewModule
{
    /// <summary>
    /// PermissionController
    /// </summary>
    class PermissionController
    {
        public enum 権限
        {
            管理者,
            権限無し,
        }

        /// <summary>
        /// 権限操作を探るメソッド
        /// </summary>
        /// <returns></returns>
        public 権限 GetPermission()
        {
            return 権限.管理者;
        }
        /// <summary>
        /// 権限判別式
        /// </summary>
        /// <returns></returns>
        public static 権限 Administrotr()
        {
            bool flag = false;


            // An exception leaves flag false, so an unknown state counts as no rights.
            try
            {
                flag = MMILib.Security.UAC.UACControler.IsAdministrator();
            }
            catch
            {
                //不明
            }

            if (flag)
            {
                return 権限.管理者;
            }

            return 権限.権限無し;
        }
    }
}
