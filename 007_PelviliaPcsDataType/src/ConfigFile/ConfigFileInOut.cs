/*
 * Packs a set of files into one package and unpacks such a package into a target folder. A package
 * starts with a version block holding the format version, head board type and a marker. One entry
 * per file follows, made of a ConfigFileHeaderInfo header and the file's compressed bytes. Export
 * writes that layout. Import checks the version block against the running application and board,
 * then reads entries until the stream ends. Each relative path must lie within the current
 * printer's variable folder and inside the destination folder.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Pelvilia.Common.DataCompress;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
namespace Pelvilia.Pcs.DataType.ConfigFile
{
    public class ConfigFileInOut
    {
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string className = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(className);
                }
                return _log;
            }
        }

        /// <summary>
        /// 获取打包文件的头板类型
        /// </summary>
        public UInt16 HeadBoardType_Get(String packetFileFullPath)
        {
            // VersionInfo_Read throws on a format or board mismatch, so this returns only the
            // current board's type; a package made for another board raises an exception instead.
            UInt16 headBoardType = UInt16.MaxValue;
            using (FileStream fs = new FileStream(packetFileFullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                headBoardType = (UInt16)this.VersionInfo_Read(fs).HeadBoardType;
            }

            return headBoardType;
        }

        #region  export

        public void Export(string baseDir, List<string> srcFileFullPathList, String packetFileFullPath)
        {
            List<ConfigFileHeaderInfo> fileHeaderInfoList = this.HeaderInfoList_Generate(baseDir, srcFileFullPathList);

            System.IO.FileInfo fileInfo = new FileInfo(packetFileFullPath);
            // The package's directory is created if needed, and FileMode.Create then truncates any
            // existing package.
            if (!fileInfo.Directory.Exists)
            {
                fileInfo.Directory.Create();
            }
            using (FileStream fs = new FileStream(packetFileFullPath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // The version block must come first, because VersionInfo_Read reads it from the
                // start before any entry.
                this.VersionInfo_Write(fs);
                foreach (ConfigFileHeaderInfo item in fileHeaderInfoList)
                {
                    this.ConfigFile_Export(fs, item);
                }
                return;
            }
        }

        private void ConfigFile_Export(FileStream fs, ConfigFileHeaderInfo ele)
        {
            // The header comes before the compressed data so that the reader knows the destination
            // path before decompressing.
            ele.Write(fs);
            FileCompressDecompress.Compress(ele.FileFullPath, fs);
        }

        /// <summary>
        /// 生成ElementInfoList
        /// </summary>
        private List<ConfigFileHeaderInfo> HeaderInfoList_Generate(string baseDir, List<string> srcFileFullPathList)
        {
            List<ConfigFileHeaderInfo> fileHeaderInfoList = new List<ConfigFileHeaderInfo>();

            if (srcFileFullPathList != null)
            {
                foreach (string item in srcFileFullPathList)
                {
                    // Paths that do not exist are skipped silently, so the package can hold fewer
                    // entries than the list. A null list gives a package containing only the
                    // version block.
                    if (File.Exists(item))
                    {
                        ConfigFileHeaderInfo fileHeaderInfo = new ConfigFileHeaderInfo();
                        fileHeaderInfo.FileFullPath = item;
                        // Stored with Windows separators, as the import check and packages made on
                        // Windows have them; where the separator is '/' the path is mapped to them.
                        fileHeaderInfo.FileRelativePath = StaticHelper.RelativeDir_Get(item, baseDir).Replace(Path.DirectorySeparatorChar, '\\');
                        FileInfo fileInfo = new FileInfo(item);
                        fileHeaderInfo.FileLength = fileInfo.Length;

                        fileHeaderInfoList.Add(fileHeaderInfo);
                    }
                }
            }
            return fileHeaderInfoList;
        }

        #endregion export

        #region  import

        public void Import(String packetFileFullPath, String destDir, bool checkOldFile, bool setLastWriteTime)
        {
            // Example: board string B and subtype S give AssemblyData\Variable\B\S\, which every
            // entry's relative path must contain.
            string curConfigFileRelativeFile = @"AssemblyData\Variable\" + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get() + @"\";

            using (FileStream fs = new FileStream(packetFileFullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                this.VersionInfo_Read(fs);
                // The loop relies on each Decompress call consuming exactly one entry's compressed
                // data, so that the next header starts where it stops.
                while (fs.Position != fs.Length)
                {
                    this.ConfigFile_Import(curConfigFileRelativeFile, fs, destDir, checkOldFile, setLastWriteTime);
                }
            }
        }

        private void ConfigFile_Import(string curConfigFileRelativeFile, FileStream fs, string destDir, bool checkOldFile, bool setLastWriteTime)
        {
            ConfigFileHeaderInfo fileHeaderInfo = new ConfigFileHeaderInfo();

            fileHeaderInfo.Read(fs);
            // The folder is matched anywhere within the stored relative path, using Windows
            // separators. An entry from another board or subtype aborts the import, and entries
            // already written stay written.
            if (fileHeaderInfo.FileRelativePath.IndexOf(curConfigFileRelativeFile) < 0)
            {
                String message = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Failure) + " : Mismatch." + Environment.NewLine +
                                "File = " + fileHeaderInfo.FileRelativePath + Environment.NewLine +
                                "CurrentPrinterType = " + curConfigFileRelativeFile;
                this.log.Info(message);
                throw new CustomApplicationException(message);
            }
            string fileFullPath = Path.Combine(destDir, fileHeaderInfo.FileRelativePath);
            // The check comes after combining because a rooted relative path, or one holding ..
            // segments, could otherwise resolve outside destDir.
            if (!this.IsInsideDirectory(destDir, fileFullPath))
            {
                String message = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Failure) + " : Invalid path." + Environment.NewLine +
                                "File = " + fileHeaderInfo.FileRelativePath;
                this.log.Info(message);
                throw new CustomApplicationException(message);
            }
            this.FileContent_Read(fs, fileFullPath, fileHeaderInfo.FileLength, checkOldFile, setLastWriteTime);
        }

        /// <summary>
        /// 判断文件是否位于目标目录之内
        /// </summary>
        private bool IsInsideDirectory(string baseDir, string fileFullPath)
        {
            // The trailing separator stops a sibling such as C:\AppOld from matching C:\App.
            // Example: destDir C:\App and relative path ..\x.xml resolve to C:\x.xml, which does
            // not start with C:\App\, so the result is false. An empty destDir stands for the
            // current directory.
            string baseFullPath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                                      .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string targetFullPath = Path.GetFullPath(fileFullPath);
            return targetFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 读取一个文件的内容
        /// </summary>
        private void FileContent_Read(FileStream fs, string fileFullPath, long fileLength, bool checkOldFile, bool setLastWriteTime)
        {
            System.IO.FileInfo fileOldInfo = new System.IO.FileInfo(fileFullPath);
            if (!fileOldInfo.Directory.Exists)
            {
                fileOldInfo.Directory.Create();
            }

            //文件不存在，并且要求检查老文件，或者不要求检查老文件，直接导入
            if (!fileOldInfo.Exists || !checkOldFile)
            {
                // FileMode.Create truncates an existing file before the decompressed bytes are
                // written.
                using (FileStream fsNewFile = new FileStream(fileFullPath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    FileCompressDecompress.Decompress(fs, fsNewFile);
                }

                if (setLastWriteTime)
                { //如果有特殊需要，设置时间
                    //时分秒设成 104712.可用于验证文件是否是从U盘中批量导入的
                    DateTime setDate = new System.DateTime(2014, 8, 28, 10, 47, 12);
                    // These are set after the using block has closed the new file, so closing
                    // cannot overwrite the timestamp; both times get the same fixed value.
                    fileOldInfo.LastWriteTime = setDate;
                    fileOldInfo.CreationTime = setDate;
                }
            }
            else
            {
                //要求检查文件版本号
                string tempFileFullPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "Temp\\temp.xml");
                System.IO.FileInfo tempFileInfo = new System.IO.FileInfo(tempFileFullPath);
                // Every entry that needs a version check goes through this one temp path, which is
                // overwritten each time.
                Directory.CreateDirectory(tempFileInfo.DirectoryName);

                using (FileStream fsNewFile = new FileStream(tempFileFullPath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    FileCompressDecompress.Decompress(fs, fsNewFile);
                }

                //获取版本号，判断文件版本号是否一致
                int oldVersion = GlobalConfigDLL.ConfigFileVersion_Get(tempFileFullPath);
                int newVersion = GlobalConfigDLL.ConfigFileVersion_Get(fileFullPath);
                // The packaged copy, whose version is read from the temp file into oldVersion,
                // replaces the existing file only when both versions agree or the existing file
                // yields -1. Otherwise the existing file is kept, the temp file is left behind and
                // the import continues with the next entry.
                if (oldVersion == newVersion || newVersion == (-1))
                {
                    File.Delete(fileFullPath);
                    File.Move(tempFileFullPath, fileFullPath);
                }
                else
                {
                    this.log.Error("Import file failure : " + fileFullPath);
                }
            }
        }

        #endregion import

        #region VersionInfo

        private ConfigFileVersionInfo VersionInfo_Read(FileStream fs)
        {
            ConfigFileVersionInfo configFileVersionInfo = new ConfigFileVersionInfo();
            configFileVersionInfo.Read(fs);

            //检测版本号
            if (configFileVersionInfo.Version != ConfigFileVersionInfo.Version_Static)
            {
                string str = "version mismatch. file version = " + configFileVersionInfo.Version + ", Application Version = " + ConfigFileVersionInfo.Version_Static;
                log.Info(str);
                throw new CustomApplicationException(str);
            }
            //检测头板类型
            if (configFileVersionInfo.HeadBoardType != Command_CommonDLL.HeadBoardType_Get())
            {
                string str = "HeadBoardType mismatch: cur = " + Command_CommonDLL.HeadBoardType_Get() + ",File = " + configFileVersionInfo.HeadBoardType;
                log.Info(str);
                throw new CustomApplicationException(str);
            }
            return configFileVersionInfo;
        }

        private void VersionInfo_Write(FileStream fs)
        {
            ConfigFileVersionInfo configFileVersionInfo = new ConfigFileVersionInfo();
            // Records the running board's type so that VersionInfo_Read can reject the package on
            // another board.
            configFileVersionInfo.HeadBoardType = Command_CommonDLL.HeadBoardType_Get();
            configFileVersionInfo.Write(fs);
        }

        #endregion VersionInfo
    }
}
