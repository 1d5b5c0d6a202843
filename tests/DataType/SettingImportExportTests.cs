/*
 * The tests write known XML into the two setting files and export them into a package with
 * SettingExport. They then change the files and check what SettingImport restores or refuses. Each
 * instance switches the current printer sub type to a test value, which the folder path depends
 * on. Dispose deletes the two files and the package, then restores the sub type.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.ConfigFile;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using Xunit;

namespace Pelvilia.Tests.DataType
{
    /// <summary>
    /// The settings of the current head board and printer sub type, written to a package and read
    /// back as the Option menu does. The settings folder is the program's own, under its start
    /// folder; the files the tests write there are removed again.
    /// </summary>
    public class SettingImportExportTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this holds the sub type as it was
        /// before "TestSubType" is set.
        /// </summary>
        private readonly string _savedSubType = GlobalConfigDLL.PrinterSubType_Current_Get();
        private readonly string _package = Path.Combine(Path.GetTempPath(), "settings_" + Guid.NewGuid().ToString("N") + ".Dat");
        private readonly string _settingDir;
        private readonly string _stepFile;
        private readonly string _zAxisFile;

        public SettingImportExportTests()
        {
            // The sub type must be set first, because the settings folder path below ends in the
            // current sub type.
            GlobalConfigDLL.PrinterSubType_Current_Set("TestSubType");
            // This gives StartupPath\AssemblyData\Variable\<head board type>\<sub type>.
            _settingDir = Path.Combine(Application.StartupPath, @"AssemblyData\Variable\") + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get();
            Directory.CreateDirectory(_settingDir);
            _stepFile = Path.Combine(_settingDir, "CaliInfo_Step.xml");
            _zAxisFile = Path.Combine(_settingDir, "ZAxisParam.xml");
        }

        public void Dispose()
        {
            // Only the files the tests write are deleted; the settings folder itself stays.
            foreach (string file in new[] { _stepFile, _zAxisFile, _package })
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            GlobalConfigDLL.PrinterSubType_Current_Set(_savedSubType);
        }

        [Fact]
        public void ExportedSettingsComeBackOnImport()
        {
            File.WriteAllText(_stepFile, "<step>12</step>");
            File.WriteAllText(_zAxisFile, "<z>3</z>");
            new SettingImportExport().SettingExport(_package, false);

            // After the export, one file is removed and the other changed, so the import has to
            // bring back both.
            File.Delete(_stepFile);
            File.WriteAllText(_zAxisFile, "<z>changed</z>");
            new SettingImportExport().SettingImport(_package);

            Assert.Equal("<step>12</step>", File.ReadAllText(_stepFile));
            Assert.Equal("<z>3</z>", File.ReadAllText(_zAxisFile));
            // The package records the head board type at export, and ConfigFileInOut reads it back
            // from the file.
            Assert.Equal(Command_CommonDLL.HeadBoardType_Get(), new ConfigFileInOut().HeadBoardType_Get(_package));
        }

        [Fact]
        public void APackageOfAnotherHeadBoardTypeIsRefusedAndChangesNothing()
        {
            File.WriteAllText(_zAxisFile, "<z>3</z>");
            new SettingImportExport().SettingExport(_package, false);
            File.WriteAllText(_zAxisFile, "<z>here</z>");

            // The head board type is the second Int32 of the version block.
            using (FileStream fs = new FileStream(_package, FileMode.Open, FileAccess.Write))
            {
                // Byte offset 4 is where the second Int32 begins, after the four bytes of the
                // first.
                fs.Position = 4;
                // Adding 1 guarantees a type that differs from the current board's.
                new BinaryWriter(fs).Write((int)Command_CommonDLL.HeadBoardType_Get() + 1);
            }

            Assert.Throws<CustomApplicationException>(() => new SettingImportExport().SettingImport(_package));
            // The file still holds its local edit, so the refusal came before any setting was
            // written.
            Assert.Equal("<z>here</z>", File.ReadAllText(_zAxisFile));
        }

        [Fact]
        public void ATruncatedPackageIsRefusedAsAFormatError()
        {
            // Ten bytes are too short for a package header.
            File.WriteAllBytes(_package, new byte[10]);

            var e = Assert.Throws<CustomApplicationException>(() => new SettingImportExport().SettingImport(_package));
            Assert.Contains("File Format Error", e.Message);
        }

        [Fact]
        public void APackageOfAnotherPrinterSubTypeIsRefused()
        {
            File.WriteAllText(_zAxisFile, "<z>3</z>");
            new SettingImportExport().SettingExport(_package, false);
            // The package keeps "TestSubType", while the current sub type now differs.
            GlobalConfigDLL.PrinterSubType_Current_Set("OtherSubType");

            Assert.Throws<CustomApplicationException>(() => new SettingImportExport().SettingImport(_package));
        }
    }
}
