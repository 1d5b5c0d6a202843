/*
 * Adds, removes and checks an auto-start entry for the running program under the Windows Run key,
 * through a Nini registry config source mapped onto that key. The public methods use both the
 * machine-wide hive and the per-user hive. Writing tries the machine hive first and falls back to
 * the user hive only if that fails, deleting runs on both, and the check is true if either holds
 * the entry. Private helpers catch and log every exception, so callers see a false result or
 * nothing rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Nini.Config;
using System.Reflection;
using log4net;
namespace Pelvilia.Common.Tools.AutoRunApp
{
    public class AutoRunAppRegOperate
    {
        #region Log 日志
        static AutoRunAppRegOperate()
        {
            Initialize_log4net();
        }
        static void Initialize_log4net()
        {
            // The logger is set in the static constructor, before any public method can run.
            log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
        }
        static ILog log;
        #endregion
        #region 公共接口
        #region 自动运行功能
        #region 自动运行功能 私有函数
        private static bool WriteAutoRunSectToReg(RegistryKey regRootKey, string sectName)
        {
            bool ret = false;
            try
            {
                string path = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
                RegistryConfigSource regConfig = new RegistryConfigSource();
                regConfig.AddMapping(regRootKey, path);

                // The entry value is the entry assembly's path wrapped in double quotes, so a path
                // containing spaces is read as one command.
                string value = @"""" + Assembly.GetEntryAssembly().Location + @"""";
                regConfig.Configs["Run"].Set(sectName, value);

                regConfig.Save();
                ret = true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return ret;
        }
        private static void DeleteAutoRunSectFromReg(RegistryKey regRootKey, string sectName)
        {
            try
            {
                string path = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
                RegistryConfigSource regConfig = new RegistryConfigSource();
                regConfig.AddMapping(regRootKey, path);
                regConfig.Configs["Run"].Remove(sectName);
                regConfig.Save();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        private static bool IsAutoRunSectExistInReg(RegistryKey regRootKey, string sectName)
        {
            bool ret = false;
            try
            {
                string path = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
                RegistryConfigSource regConfig = new RegistryConfigSource();
                regConfig.AddMapping(regRootKey, path);

                // True only when the named value exists; an error while opening or reading the key
                // is logged and reported as false.
                ret = regConfig.Configs["Run"].Contains(sectName);
                regConfig.Save();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return ret;
        }
        #endregion
        #region 自动运行功能 公共函数
        //是否已经设置了自动运行
        public static bool IsAutoRunSectExistInReg(string sectName)
        {
            return (
                IsAutoRunSectExistInReg(Registry.LocalMachine, sectName) ||
                IsAutoRunSectExistInReg(Registry.CurrentUser, sectName)
                );
        }
        public static void DeleteAutoRunSectFromReg(string sectName)
        {
            //两个地方都执行 删除操作，怕其中某一个块竞争不过外面的程序，总有一个能保证一定删除
            DeleteAutoRunSectFromReg(Registry.LocalMachine, sectName);
            DeleteAutoRunSectFromReg(Registry.CurrentUser, sectName);
        }
        //自动运行设置
        public static void WriteAutoRunSectToReg(string sectName)
        {
            // Writing under the machine hive usually needs elevated rights; when that write
            // returns false, the user hive is tried instead.
            if (!WriteAutoRunSectToReg(Registry.LocalMachine, sectName))
            {
                WriteAutoRunSectToReg(Registry.CurrentUser, sectName);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
