/*
 * Forwards a launch record to an external logging library whose location is read from the
 * registry. Logging builds a dictionary from only the non-empty arguments and passes it to
 * WriteLog, but skips the call when the dictionary is empty. WriteLog reads the library's file
 * path from a local-machine registry value, loads that assembly at run time, and calls WriteLog on
 * a late-bound instance of a named type. A missing key or file makes the whole call do nothing,
 * with no error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using SetupCommonLib;

namespace QualeNia
{
    public class AppLogLib
    {
        public static void WriteLog( Dictionary<string, string> log )
        {
            // ApInfoから共通ライブラリのパスを取得

            if( HandleRegistry.CheckLocalMachineRegistryKeyExist(InConstants.REG_KEY_APPLOGLIB) )
            {
                // An absent value yields null, and File.Exists(null) is false, so nothing is
                // loaded in that case.
                string brAppFwPath = HandleRegistry.GetLocalMachineRegistryValue<string>(
                            InConstants.REG_KEY_APPLOGLIB,
                            InConstants.REG_KEYNAME_GALLEREL );

                if( File.Exists( brAppFwPath ) )
                {
                    Assembly assembly = Assembly.LoadFrom(brAppFwPath);
                    // With dynamic binding, the WriteLog signature is checked only at run time. If
                    // the type name is not found, GetType returns null and CreateInstance throws,
                    // and the exception propagates to the caller.
                    dynamic brObj = Activator.CreateInstance( assembly.GetType( "Bil.BfLog.Lib.Net.BfLogger" ) ); 

                    brObj.WriteLog( log ); 

                }


            }
        }

        /// <summary>
        /// ステータス情報格納クラス
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="applicationName"></param>
        /// <param name="interfaceType"></param>
        public static void Logging( string modelName, string applicationName, string interfaceType, string modelIFKey )
        {
            // Example: ("X", "Scan", "USB", "") gives three entries. The fourth key is left out
            // because its argument is empty.
            var log = new Dictionary<string, string>();

            if( !string.IsNullOrEmpty( modelName ))
            {
                log["ModelName"] = modelName;
            }
            if( !string.IsNullOrEmpty( applicationName ))
            {
                log["AppName"] = applicationName;
            }
            if( !string.IsNullOrEmpty( interfaceType ))
            {
                log["Interface"] = interfaceType;
            }
            if( !string.IsNullOrEmpty( modelIFKey ))
            {
                log["common.device.installSet"] = modelIFKey;
            }

            // When all four arguments are null or empty, nothing is sent.
            if( log.Count != 0 )
            {
                AppLogLib.WriteLog(log);
            }

        }

        private static class InConstants
        {
            /// <summary>APInfoのパス</summary>
            public const string REG_KEY_APPLOGLIB = @"Software\Rendatix\LorlaRix";

            /// <summary>共通ライブラリのパス格納キー名</summary>
            public const string REG_KEYNAME_GALLEREL = "GalleRel";
        }
    }
}
