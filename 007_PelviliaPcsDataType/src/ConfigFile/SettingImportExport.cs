/*
 * Offers the user-level import and export operations, built on ConfigFileInOut. There are two
 * pairs. The custom pair packs every file under a chosen folder and unpacks without version
 * checks, stamping imported files with a fixed time. The settings pair packs the board parameters
 * plus a fixed set of XML files from the current printer's variable folder. On import it replaces
 * files only when versions match, then sends the board parameters back to the boards. Packages
 * record paths relative to the folder given at export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.BoardParamSerialize;
using Pelvilia.Pcs.DataType.ConfigFile;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
namespace Pelvilia.Pcs.DataType.ConfigFile
{
    public class SettingImportExport
    {
        public void CustomFolderContent_Import(String importFileFullPath, string destDir)
        {
            ConfigFileInOut configFileInOut = new ConfigFileInOut();
            // With checkOldFile false, existing files are overwritten, and setLastWriteTime true
            // stamps each imported file. Entries must still lie under the current printer's
            // variable folder, or ConfigFileInOut throws.
            configFileInOut.Import(importFileFullPath, destDir, false, true);
        }

        public bool CustomFolderContent_Export(string folderPath, string exportFileFullPath)
        {
            if (!Directory.Exists(folderPath))
            {
                return false;
            }

            List<String> tmpAllSrcFileFullPathList = new List<string>(); //存放所有的原始文件的Full路径
            {
                List<String> dirPathList = new List<string>();
                dirPathList.Add(folderPath);

                // Walks the tree breadth first, using dirPathList as a queue, so files at any
                // depth are collected.
                while (dirPathList.Count > 0)
                {
                    string curDirPath = dirPathList[0];
                    dirPathList.RemoveAt(0);

                    String[] dirs = Directory.GetDirectories(curDirPath);
                    if ((dirs != null) && (dirs.Length > 0))
                    {
                        dirPathList.AddRange(dirs);
                    }

                    String[] files = System.IO.Directory.GetFiles(curDirPath);
                    if ((files != null) && (files.Length > 0))
                    {
                        foreach (string item in files)
                        {
                            tmpAllSrcFileFullPathList.Add(item);
                        }
                    }
                }
            }

            ConfigFileInOut configFileInOut = new ConfigFileInOut();
            // folderPath is the base, so the stored relative paths start below the chosen folder.
            configFileInOut.Export(folderPath, tmpAllSrcFileFullPathList, exportFileFullPath);
            // Returns true once the package is written. Only a missing folder gives false; other
            // failures throw.
            return true;
        }

        public void SettingExport(String exportFileFullPath, bool exportBoardParam)
        {
            List<String> tmpAllSrcFileFullPathList = new List<string>(); //存放所有的原始文件的Full路径
            //Board参数文件
            if (exportBoardParam)
            {
                // The current values are read from the board and written to the parameter file
                // first, so the package holds the live board settings rather than whatever the
                // file held before.
                MainBoardParam_Serialize mainBoardParam_Serialize = new MainBoardParam_Serialize();
                mainBoardParam_Serialize.LoadParam_FromBoard();
                mainBoardParam_Serialize.Serialize();
                tmpAllSrcFileFullPathList.Add(MainBoardParam_Serialize.FileFullPath);

                HeadBoardParam_Serialize headBoardParam_Serialize = new HeadBoardParam_Serialize();
                headBoardParam_Serialize.LoadParam_FromBoard();
                headBoardParam_Serialize.Serialize();
                tmpAllSrcFileFullPathList.Add(HeadBoardParam_Serialize.FileFullPath);
            }

            //其他配置部分
            {
                // Example: board string B and subtype S give <startup>\AssemblyData\Variable\B\S.
                string curConfigFileRelativeFile = Path.Combine(System.Windows.Forms.Application.StartupPath, @"AssemblyData\Variable\") + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get();

                // Twelve fixed names are listed; ConfigFileInOut drops any that do not exist when
                // it builds the package.
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"CaliInfo_Step.xml"));
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"CaliInfo_Horizon.xml"));
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"CartUnitInfo.xml"));
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"FeatherOption.xml"));
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"GlobalBasicConfig.xml"));
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"HeadSubTypeVsSpeed.xml"));
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"InkStripeConfig.xml"));
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"MoveCommonParam.xml"));
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"PWCConfigTool.xml"));
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"PWCAutoClean.xml"));
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"ResolutionOption.xml"));
                tmpAllSrcFileFullPathList.Add(Path.Combine(curConfigFileRelativeFile, @"ZAxisParam.xml"));
            }

            ConfigFileInOut configFileInOut = new ConfigFileInOut();
            // The startup path is the base, so the stored paths begin with AssemblyData\Variable\,
            // which the import check requires.
            configFileInOut.Export(System.Windows.Forms.Application.StartupPath, tmpAllSrcFileFullPathList, exportFileFullPath);

        }

        public void SettingImport(String importFileFullPath)
        {
            ConfigFileInOut configFileInOut = new ConfigFileInOut();
            // Imports into the startup folder with checkOldFile true. Existing files are replaced
            // only when versions match, and no timestamps are changed.
            configFileInOut.Import(importFileFullPath, System.Windows.Forms.Application.StartupPath, true, false);

            //使得参数生效
            if (File.Exists(MainBoardParam_Serialize.FileFullPath))
            {
                // Each parameter file found on disk, whether just imported or already present, is
                // read back and pushed to its board.
                MainBoardParam_Serialize.Deserialize().SaveParam_ToBoard();
            }
            if (File.Exists(HeadBoardParam_Serialize.FileFullPath))
            {
                HeadBoardParam_Serialize.Deserialize().SaveParam_ToBoard();
            }
        }
    }
}
