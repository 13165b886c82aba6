using System;

namespace InstallControler.DriverInstall
{
    /// <summary>
    /// SetupAPI errors that mean the driver was refused: "Do not install" was chosen, or the
    /// driver's signature could not be validated.
    /// </summary>
    public enum SetupApiError : Int32
    {
        NoCatalogForOemInf                         = -536870353,
        NoAuthenticodeCatalog                      = -536870337,
        FailedToImportDriverPackageIntoDriverStore = -536870325,
        FailedToImportDriverPackageIntoDriverStore2 = -536870333,
    }

    /// <summary>
    /// Sorts setup error codes into outcomes.
    /// </summary>
    public class SetupApiErrorCheck
    {
        #region SetupApiErrorCheckCancel
        /// <summary>
        /// Either [Do not install] was selected in window's security
        /// or failed to validate Publisher of driver. Part of install is being uninstalled.
        /// Please restart PC.
        /// ウィンドウのセキュリティで「インストールしない」が選択されているか、
        /// ドライバの発行元情報の認証に失敗しました
        /// インストールの一部がアンインストールされています
        /// PCを再起動してください
        /// </summary>
        /// <param name="_err"></param>
        /// <returns></returns>
        public static bool SetupApiErrorCheckCancel(SetupApiError _err)
        {
            // Any value named in SetupApiError counts as the cancel case; unnamed numeric values
            // return false.
            return Enum.IsDefined(typeof(SetupApiError), _err);
        }
        #endregion SetupApiErrorCheckCancel

        public SetupApiErrorCheck()
        {
        }

    }
}
