/*
 * Static helpers over HKEY_LOCAL_MACHINE for reading, writing, deleting and enumerating values and
 * keys. Each plain method goes through Registry.LocalMachine, so a 32-bit process on 64-bit
 * Windows sees the redirected 32-bit view. Each method ending in 64 opens the base key with
 * RegistryView.Registry64 to reach the native view instead. Read, existence and enumeration
 * helpers report a missing key by a default value, false or an empty list rather than an
 * exception. Write and value-delete helpers return false when the key cannot be opened.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace SetupCommonLib
{
    public static class HandleRegistry
    {
        /// <summary>
        /// Local Machinen配下のレジストリの値を取得する
        /// </summary>
        /// <param name="key">取得対象レジストリのサブキー名</param>
        /// <param name="name">取得対象レジストリの値の名前</param>
        /// <returns>レジストリ値</returns>
        public static T GetLocalMachineRegistryValue<T>(string key, string name)
        {
            // Opened read-only; the using block closes the key on every path.
            using (RegistryKey localMachineKey = Registry.LocalMachine.OpenSubKey(key, false))
            {
                if (localMachineKey != null)
                {
                    Object o = localMachineKey.GetValue(name);
                    // A value of another type yields default(T) instead of a cast error. Example:
                    // a string value "1" read as int gives 0. A missing value, for which GetValue
                    // returns null, gives null or 0.
                    return !(o is T) ? default(T) : (T)o;
                }
                else
                {
                    return default(T);
                }
            }
        }


        /// <summary>
        /// Local Machinen配下のレジストリの値を取得する(64bitレジストリ)
        /// </summary>
        /// <param name="key">取得対象レジストリのサブキー名</param>
        /// <param name="name">取得対象レジストリの値の名前</param>
        /// <returns>レジストリ値</returns>
        public static T GetLocalMachineRegistryValue64<T>(string key, string name)
        {
            // OpenBaseKey with Registry64 selects the native view even from a 32-bit process.
            using (RegistryKey localMachineKey = RegistryKey.OpenBaseKey(
                                                     RegistryHive.LocalMachine,
                                                     RegistryView.Registry64).OpenSubKey(key, false))
            {
                if (localMachineKey != null)
                {
                    Object o = localMachineKey.GetValue(name);
                    return !(o is T) ? default(T) : (T)o;
                }
                else
                {
                    return default(T);
                }
            }
        }


        /// <summary>
        /// Local Machinen配下のレジストリに値をセットする
        /// </summary>
        /// <param name="subkey">書き込み対象レジストリのサブキー名</param>
        /// <param name="name">書き込みレジストリの値の名前</param>
        /// <param name="value">書き込みレジストリ値</param>
        public static bool SetLocalMachineRegistryValue<T>(string subkey, string name, T value)
        {
            // CreateSubKey opens the key for writing, creating any missing part of the path. It
            // needs write access to HKLM and throws without it rather than returning false.
            using (RegistryKey localMachineKey = Registry.LocalMachine.CreateSubKey(subkey))
            {
                if (localMachineKey != null)
                {
                    // The registry kind is taken from the runtime type of value, so an int is
                    // stored as a DWORD and a string as a string value.
                    localMachineKey.SetValue(name, value);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Local Machinen配下のレジストリに値をセットする(64bitレジストリ)
        /// </summary>
        /// <param name="subkey">書き込み対象レジストリのサブキー名</param>
        /// <param name="name">書き込みレジストリの値の名前</param>
        /// <param name="value">書き込みレジストリ値</param>
        public static bool SetLocalMachineRegistryValue64<T>(string subkey, string name, T value)
        {
            using (RegistryKey localMachineKey = RegistryKey.OpenBaseKey(
                                                     RegistryHive.LocalMachine, 
                                                     RegistryView.Registry64).CreateSubKey(subkey))
            {
                if (localMachineKey != null)
                {
                    localMachineKey.SetValue(name, value);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Local Machinen配下のレジストリキーを削除する
        /// </summary>
        /// <param name="subkey">削除対象レジストリ</param>
        /// <param name="name">削除対象レジストリキー</param>
        public static bool DeleteLocalMachineRegistryValue(string subkey, string name)
        {
            // Opened writable so that DeleteValue is allowed.
            using (RegistryKey localMachineKey = Registry.LocalMachine.OpenSubKey(subkey, true))
            {
                if (localMachineKey != null)
                {
                    // A missing value name throws from DeleteValue rather than giving false; only
                    // a missing key gives false.
                    localMachineKey.DeleteValue(name);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

       /// <summary>
       /// Local Machinen配下のレジストリキーを削除する(64bitレジストリ)
       /// </summary>
       /// <param name="subkey">削除対象レジストリ</param>
       /// <param name="name">削除対象レジストリキー</param>
       public static bool DeleteLocalMachineRegistryValue64(string subkey, string name)
       {
           using (RegistryKey localMachineKey = RegistryKey.OpenBaseKey(
                                                    RegistryHive.LocalMachine, 
                                                    RegistryView.Registry64).OpenSubKey(subkey, true))
           {
               if (localMachineKey != null)
               {
                   localMachineKey.DeleteValue(name);
                   return true;
               }
               else
               {
                   return false;
               }
           }
       }


        /// <summary>
        /// Local Machinen配下のレジストリを削除する
        /// </summary>
        /// <param name="subkey">削除対象レジストリのサブキー名</param>
        public static bool DeleteLocalMachineRegistryKeyTree(string subkey, bool throwOnMissingSubKey = false)
        {
            try
            {
                // Any exception becomes false, including a missing key when throwOnMissingSubKey
                // is true. With the default of false, a missing key returns true.
                Registry.LocalMachine.DeleteSubKeyTree(subkey, throwOnMissingSubKey);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Local Machinen配下のレジストリを削除する(64bitレジストリ)
        /// </summary>
        /// <param name="subkey">削除対象レジストリのサブキー名</param>
        public static bool DeleteLocalMachineRegistryKeyTree64(string subkey, bool throwOnMissingSubKey = false)
        {
            try
            {
                RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine, 
                    RegistryView.Registry64).DeleteSubKeyTree(subkey, throwOnMissingSubKey);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Local Machinen配下のサブキー名を列挙する
        /// </summary>
        /// <param name="key">列挙するキー名</param>
        public static List<string> EnumrateLocalMachineSubKeyNames(string key)
        {
            // Stays empty when the key is missing, so callers can iterate without a null check.
            List<string> hKeyValue = new List<string>();

            using (RegistryKey localMachineKey = Registry.LocalMachine.OpenSubKey(key, false))
            {
                if (localMachineKey != null)
                {
                    string[] names = localMachineKey.GetSubKeyNames();
                    hKeyValue.AddRange(names);
                }
            }
            return hKeyValue;
        }

        /// <summary>
        /// Local Machinen配下の値名を列挙する
        /// </summary>
        /// <param name="key">列挙するキー名</param>
        public static List<string> EnumrateLocalMachineValueNames(string key)
        {
            List<string> hKeyValues = new List<string>();

            using (RegistryKey localMachineKey = Registry.LocalMachine.OpenSubKey(key, false))
            {
                if (localMachineKey != null)
                {
                    string[] names = localMachineKey.GetValueNames();
                    hKeyValues.AddRange(names);
                }
            }
            return hKeyValues;
        }


        /// <summary>
        /// 指定したサブキー名のキーがLocal Machine配下に存在するか確認する
        /// </summary>
        /// <param name="key">調査するサブキー名</param>
        public static bool CheckLocalMachineRegistryKeyExist(string key)
        {
            // True only when the key can be opened for reading; the key is closed straight away.
            bool ret = false;
            using (RegistryKey localMachineKey = Registry.LocalMachine.OpenSubKey(key, false))
            {
                if (localMachineKey != null)
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}
