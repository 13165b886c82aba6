/*
 * Lists four SetupAPI result codes and tests whether a given code is one of them.
 * SetupApiErrorCheckCancel returns true only when the value equals a listed member, which it
 * checks with Enum.IsDefined.
 */
using System;
using System.Windows.Forms;

namespace MultiMonitorControler.DriverInstall
{
    /// <summary>
    /// 
    /// SetupAPI エラー確認
    /// 
    /// </summary>
    public enum SetupApiError : Int32
    {
        NoCatalogForOemInf                         = -536870353,       // 取り込もうとしているパッケージ内のドライバは、要求されたドライバがカタログに書かれたプラットフォームやオペレーティング システムと、一致していないということが確認されました。
        NoAuthenticodeCatalog                      = -536870337,       // 取り込もうとしているパッケージ内のドライバには、オーサリングコードによる署名はされていないことが確認されました。
        FailedToImportDriverPackageIntoDriverStore = -536870325,       // インストール処理をスキップします。
        FailedToImportDriverPackageIntoDriverStore2 = -536870333,      // ドライバは署名されていないかドライバ署名が検証できないため、インストールを継続できません。
    }

    public class SetupApiErrorCheck
    {
        /// <summary>
        /// Any other value, such as 0 or an unlisted code cast to SetupApiError, returns false,
        /// while -536870325 returns true.
        /// </summary>
        public static Boolean SetupApiErrorCheckCancel(SetupApiError _err)
        {
            return Enum.IsDefined(typeof(SetupApiError), _err);
        }
    }


}
