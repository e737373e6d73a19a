/*
 * Stores and reads settings under a per-application subkey whose path is built from appGuid. Every
 * value name, and every string value, is passed through TripleDESUtl.encode before it is stored,
 * and readers encode the name the same way so that it can be found again. Writes go to the current
 * user hive. Reads try the current user first and fall back to the local machine hive. String
 * reads decode what they find and turn any failure into an empty string, while integers are stored
 * as plain DWORDs.
 */
using System;
using Microsoft.Win32;

namespace Utility
{
    public class RegistryUtl
    {
        public String appGuid { get; private set; }
        String kRegistryKey { get { return @"Software\{" + this.appGuid + @"}\sub"; } }

        public RegistryUtl(String appGuid)
        {
            this.appGuid = appGuid;
        }
        public void write(String key, String value)
        {
            RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(kRegistryKey);

            value = TripleDESUtl.encode(value);
            key = TripleDESUtl.encode(key);
            
            regkey.SetValue(key, value);
            regkey.Close();
        }
        public void write(String key, int value)
        {
            // This overload opens the key rather than creating it, so the subkey must already
            // exist, for example from an earlier string write.
            RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(kRegistryKey, true);

            key = TripleDESUtl.encode(key);

            regkey.SetValue(key, value, RegistryValueKind.DWord);
            regkey.Close();
        }

        public String readString(String key)
        {
            try
            {
                RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(kRegistryKey, false);
                if (regkey == null)
                {
                    // ローカルマシンに登録されているか返信
                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(kRegistryKey, false);
                    if (regkey == null)
                    {
                        return "";
                    }
                }

                key = TripleDESUtl.encode(key);

                // A missing value gives the empty default, which then skips decoding.
                String value = (String)regkey.GetValue(key, "");
                regkey.Close();

                if (!String.IsNullOrEmpty(value))
                {
                    value = TripleDESUtl.decode(value);
                }
                return value;
            }
            catch (Exception)
            {
                return "";
            }
        }
        public int readInt(String key)
        {
            RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(kRegistryKey, false);
            if (regkey == null)
            {
                // ローカルマシンに登録されているか返信
                regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(kRegistryKey, false);
                if (regkey == null)
                {
                    return (0);
                }
            }

            key = TripleDESUtl.encode(key);

            // A missing value gives 0. The cast expects a DWORD, as written by write(String, int).
            int ret = (int)regkey.GetValue(key, 0);
            regkey.Close();
            return (ret);
        }
    }
}
