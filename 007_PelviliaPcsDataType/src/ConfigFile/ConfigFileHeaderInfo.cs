/*
 * Describes one file inside an exported configuration package and reads or writes its header.
 * Write emits a marker string, the relative path and the file length. Read expects the same three
 * fields in that order and rejects a different marker. FileFullPath is used only on the exporting
 * side, to locate the source file, and is never written.
 */
using System;
using System.IO;
using Pelvilia.Common.Tools;
namespace Pelvilia.Pcs.DataType.ConfigFile
{
    /// <summary>
    /// 邦定文件到Application文件
    /// </summary>
    public class ConfigFileHeaderInfo
    {
        /// <summary>
        /// 文件能在全路径，可能是老的，也可能是新的
        /// </summary>
        private string _fileFullPath = string.Empty;
        /// <summary>
        /// 文件的全路径
        /// </summary>
        public string FileFullPath
        {
            set { this._fileFullPath = value; }
            get { return this._fileFullPath; }
        }

        /// <summary>
        /// 相对运行目录
        /// </summary>
        private string _fileRelativePath = string.Empty;
        /// <summary>
        /// 相对运行目录
        /// </summary>
        public string FileRelativePath
        {
            set { this._fileRelativePath = value; }
            get { return this._fileRelativePath; }
        }

        private long _fileLength;
        public long FileLength
        {
            set { _fileLength = value; }
            get { return _fileLength; }
        }

        private static string _identify = "ConfigFile";
        public static string Identify
        {
            get { return ConfigFileHeaderInfo._identify; }
        }

        public void Write(FileStream fs)
        {
            // The BinaryWriter is not disposed, because that would close fs while the compressed
            // content and later entries are still to be written.
            BinaryWriter bw = new BinaryWriter(fs);

            bw.Write(ConfigFileHeaderInfo.Identify);
            bw.Write(FileRelativePath);
            bw.Write(FileLength);
        }

        public void Read(FileStream fs)
        {
            BinaryReader br = new BinaryReader(fs);

            String identify = br.ReadString();
            // A mismatch means the bytes at this position are not an entry header, and the import
            // stops with an exception.
            if (ConfigFileHeaderInfo.Identify != identify)
            {
                throw new CustomApplicationException("Origin = " + ConfigFileHeaderInfo.Identify + ",Identify = " + identify);
            }

            this.FileRelativePath = br.ReadString();
            this.FileLength = br.ReadInt64();
        }
    }
}
