/*
 * Launches an external executable that applies an update package to the running program's folder,
 * through one shared instance. Assigning SrcFile also turns Enable on, so callers set SrcFile via
 * Instance and then call UpdateSoftware_Start. If Enable is false, the start call returns without
 * launching anything.
 */
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;


namespace Pelvilia.Pcs.DataType.Tools
{
    public class UpdateSoftwareProcessor
    {
        private static UpdateSoftwareProcessor _instance;

        string _srcFile;
        bool _enable = false;

        //启动升级
        public void UpdateSoftware_Start()
        {
            if (!Enable)
            {//不开启升级
                return;
            }
            //Application.StartupPath=当前程序所在目录
            string appName = System.IO.Path.Combine(Application.StartupPath, @"AssemblyData\App\UpdateSoftware\SoftwareUpdateFileExecuter.exe");
            string argvs = string.Empty;
            // Each argument is wrapped in quotes so that a path with spaces stays a single
            // argument, for example "DestFolder = C:\My App".
            argvs += "\"DestFolder = " + Application.StartupPath + "\"";
            argvs += " ";
            argvs += "\"SrcFile = " + SrcFile + "\"";

            Process.Start(appName, argvs);//开启新的程序,执行压缩包替换功能
        }
        ///<summary>
        ///升级的压缩包绝对路径 
        ///</summary>
        public string SrcFile
        {
            set
            {
                _srcFile = value;
                // Any assigned value enables the update, even null; set Enable to false afterwards
                // to cancel.
                Enable = true;
            }
            get
            {
                return _srcFile;
            }
        }
        
        ///<summary>
        ///是否开启升级
        ///</summary>
        public bool Enable
        {
            set
            {
                _enable = value;
            }
            get
            {
                return _enable;
            }
        }
        public static UpdateSoftwareProcessor Instance
        {
            get {
                // Created on first access and reused on every later access.
                if (_instance == null)
                {
                    _instance = new UpdateSoftwareProcessor();
                }
                return _instance;
            }
        }
    }
}
