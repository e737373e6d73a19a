/*
 * Fixes the application GUID passed to the base and places the data folder under the user's local
 * application data folder.
 */
using System;

namespace Activation
{
    /// <summary>
    /// このアプリケーションの定義（データフォルダとアプリケーションGUID）
    /// </summary>
    public class AppDefines : AppDefinesBase
    {
        public const String kAppGuid = "6F1C2A4E-8B3D-4E5F-9A7C-2D4B6E8F0A13";

        public override String dataFolderHome
        {
            get
            {
                // The trailing backslash is needed because the base appends file and folder names
                // directly to this value.
                return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\CompanyInfoCollector\";
            }
        }

        public AppDefines()
            : base(kAppGuid)
        {
        }
    }
}
