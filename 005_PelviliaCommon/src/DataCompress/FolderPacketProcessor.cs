/*
 * Packs a folder tree into one file and unpacks it again. The file starts with a version string,
 * then holds one FolderPacketElement record per file or directory in the order
 * PacketElement_Generate lists them, and each file record is followed by the
 * FileCompressDecompress entry carrying its content. Packet_Parse walks these records to the end
 * of the stream, checks that each relative path stays under the destination, and recreates
 * directories or writes files. IsMatchFileFormat reads only the version string to test a file
 * before parsing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using log4net;
namespace Pelvilia.Common.DataCompress
{
	public class FolderPacketProcessor
	{
		private static ILog _log;
		/// <summary>
		/// Created on first use and shared by all static calls, with the logger named after this
		/// class's type name.
		/// </summary>
		private static ILog log
		{
			get
			{
				if (FolderPacketProcessor._log == null)
				{
					FolderPacketProcessor._log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
				}
				return FolderPacketProcessor._log;
			}
		}
		public static bool IsMatchFileFormat(string packetFileFullPath)
		{
			// Only a version mismatch, raised as CustomApplicationException, becomes false; a
			// missing file, or an empty one whose first string read hits the end, throws out of
			// this method instead.
			try
			{
				using (FileStream fileStream = new FileStream(packetFileFullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					FolderPacketProcessor.VersionInfo_Read(fileStream);
				}
				return true;
			}
			catch (CustomApplicationException ex)
			{
				FolderPacketProcessor.log.Info(ex);
			}
			return false;
		}
		public static void Packet_Generate(string srcDir, string destPacketFileFullPath)
		{
			using (FileStream fileStream = new FileStream(destPacketFileFullPath, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				FolderPacketProcessor.VersionInfo_Write(fileStream);
				// The whole element list, file lengths included, is gathered before anything is
				// written; each file's content header reads its length again at write time.
				List<FolderPacketElement> list = FolderPacketProcessor.PacketElement_Generate(srcDir, srcDir);
				foreach (FolderPacketElement current in list)
				{
					FolderPacketProcessor.PacketElement_Write(fileStream, current, srcDir);
				}
			}
		}
		public static void Packet_Parse(string packetFileFullPath, string destDir)
		{
			using (FileStream fileStream = new FileStream(packetFileFullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				FolderPacketProcessor.VersionInfo_Read(fileStream);
				// Each pass must consume exactly one record and its content, or the next read
				// starts mid-record; a truncated file ends in a read exception rather than a clean
				// stop.
				while (fileStream.Position != fileStream.Length)
				{
					FolderPacketProcessor.PacketElement_Read(fileStream, destDir);
				}
			}
		}
		private static void PacketElement_Write(FileStream fs, FolderPacketElement ele, string srcDir)
		{
			ele.Write(fs);
			CustomFileType customElementType = ele.CustomElementType;
			// Only File elements are followed by content; a directory is just its record.
			if (customElementType != CustomFileType.Directory && customElementType == CustomFileType.File)
			{
				FileCompressDecompress.Compress(ele.FullPath, fs);
			}
		}
		private static void PacketElement_Read(FileStream fs, string destDir)
		{
			FolderPacketElement folderPacketElement = new FolderPacketElement();
			folderPacketElement.Read(fs);
			// Runs before any path is built or used, so an entry such as ..\x is rejected before
			// anything is created outside destDir.
			FolderPacketProcessor.PathInsideDir_Check(destDir, folderPacketElement.FileRelativePath);
			folderPacketElement.FullPath = Path.Combine(destDir, folderPacketElement.FileRelativePath);
			CustomFileType customElementType = folderPacketElement.CustomElementType;
			if (customElementType != CustomFileType.Directory)
			{
				if (customElementType == CustomFileType.File)
				{
					// FileMode.Create replaces an existing file of that name; top-level files come
					// first in the packet, so destDir must already exist when they are written.
					using (FileStream fileStream = new FileStream(folderPacketElement.FullPath, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						// The nested header's ContentSize, not this element's FileLength, decides
						// how many bytes are restored.
						FileCompressDecompress.Decompress(fs, fileStream);
					}
				}
			}
			else
			{
				// Each directory record precedes its contents, so a file's folder exists by the
				// time the file is written.
				Directory.CreateDirectory(folderPacketElement.FullPath);
			}
		}
		private static void PathInsideDir_Check(string destDir, string relativePath)
		{
			// An empty destDir means the current directory. Example: base C:\out with ..\x
			// resolves to C:\x, which lacks the prefix C:\out\ and throws, while sub\a.txt
			// resolves to C:\out\sub\a.txt and passes.
			string baseDir = Path.GetFullPath(string.IsNullOrEmpty(destDir) ? "." : destDir);
			string fullPath = Path.GetFullPath(Path.Combine(baseDir, relativePath));
			// The trailing separator stops a sibling such as C:\outside from passing as inside
			// C:\out; the equality test still accepts a path that resolves to the base itself.
			string prefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
			if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && !string.Equals(fullPath, baseDir, StringComparison.OrdinalIgnoreCase))
			{
				throw new CustomApplicationException("Packet element path is outside the destination folder: " + relativePath);
			}
		}
		private static void VersionInfo_Write(FileStream fs)
		{
			FolderPacketVersionInfo folderPacketVersionInfo = new FolderPacketVersionInfo();
			folderPacketVersionInfo.Write(fs);
		}
		private static void VersionInfo_Read(FileStream fs)
		{
			FolderPacketVersionInfo folderPacketVersionInfo = new FolderPacketVersionInfo();
			folderPacketVersionInfo.Read(fs);
		}
		/// <summary>
		/// Files are listed first, then each subdirectory followed recursively by its contents, so
		/// a parent always precedes its children. Relative paths are taken from rootDir, the folder
		/// being packed, at every depth.
		/// </summary>
		private static List<FolderPacketElement> PacketElement_Generate(string srcDir, string rootDir)
		{
			List<FolderPacketElement> list = new List<FolderPacketElement>();
			string[] files = Directory.GetFiles(srcDir);
			if (files != null)
			{
				string[] array = files;
				for (int i = 0; i < array.Length; i++)
				{
					string fileFullPath = array[i];
					FolderPacketElement folderPacketElement = new FolderPacketElement();
					folderPacketElement.FullPath = fileFullPath;
					folderPacketElement.CustomElementType = CustomFileType.File;
					folderPacketElement.FileRelativePath = StaticHelper.RelativeDir_Get(fileFullPath, rootDir);
					FileInfo fileInfo = new FileInfo(fileFullPath);
					folderPacketElement.FileLength = fileInfo.Length;
					list.Add(folderPacketElement);
				}
			}
			string[] directories = Directory.GetDirectories(srcDir);
			if (directories != null)
			{
				string[] array2 = directories;
				for (int j = 0; j < array2.Length; j++)
				{
					string text = array2[j];
					FolderPacketElement folderPacketElement2 = new FolderPacketElement();
					folderPacketElement2.CustomElementType = CustomFileType.Directory;
					folderPacketElement2.FullPath = text;
					folderPacketElement2.FileLength = 0L;
					folderPacketElement2.FileRelativePath = StaticHelper.RelativeDir_Get(text, rootDir);
					list.Add(folderPacketElement2);
					List<FolderPacketElement> list2 = FolderPacketProcessor.PacketElement_Generate(text, rootDir);
					if (list2 != null)
					{
						list.AddRange(list2);
					}
				}
			}
			return list;
		}
	}
	public class FolderPacketVersionInfo
	{
		/// <summary>
		/// Write and Read both use this value unless a caller sets Version, so Read accepts only
		/// packets whose leading string equals it exactly.
		/// </summary>
		private string _version = "0.0.0.1";
		private ILog _log;
		private ILog log
		{
			get
			{
				if (this._log == null)
				{
					string loggerName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
					this._log = LogManager.GetLogger(loggerName);
				}
				return this._log;
			}
		}
		public string Version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}
		public void Write(FileStream fs)
		{
			BinaryWriter binaryWriter = new BinaryWriter(fs);
			binaryWriter.Write(this.Version);
		}
		public void Read(FileStream fs)
		{
			BinaryReader binaryReader = new BinaryReader(fs);
			string text = binaryReader.ReadString();
			if (text != this.Version)
			{
				string text2 = "File Format Mismatch. From File = " + text + ",VersionInfo= " + this.Version;
				this.log.Info(text2);
				throw new CustomApplicationException(text2);
			}
		}
	}
	/// <summary>
	/// One packet record holding kind, relative path and length, written and read in that order.
	/// FullPath is never stored: packing sets it from the source tree and unpacking from destDir.
	/// </summary>
	public class FolderPacketElement
	{
		private CustomFileType _customElementType;
		private string _fullPath = string.Empty;
		private string _fileRelativePath = string.Empty;
		private long _fileLength;
		public CustomFileType CustomElementType
		{
			get
			{
				return this._customElementType;
			}
			set
			{
				this._customElementType = value;
			}
		}
		public string FullPath
		{
			get
			{
				return this._fullPath;
			}
			set
			{
				this._fullPath = value;
			}
		}
		public string FileRelativePath
		{
			get
			{
				return this._fileRelativePath;
			}
			set
			{
				this._fileRelativePath = value;
			}
		}
		public long FileLength
		{
			get
			{
				return this._fileLength;
			}
			set
			{
				this._fileLength = value;
			}
		}
		public void Write(FileStream fs)
		{
			BinaryWriter binaryWriter = new BinaryWriter(fs);
			binaryWriter.Write(this.CustomElementType.ToString());
			binaryWriter.Write(this.FileRelativePath);
			binaryWriter.Write(this.FileLength);
		}
		public void Read(FileStream fs)
		{
			BinaryReader binaryReader = new BinaryReader(fs);
			this.CustomElementType = (CustomFileType)Enum.Parse(typeof(CustomFileType), binaryReader.ReadString());
			this.FileRelativePath = binaryReader.ReadString();
			this.FileLength = binaryReader.ReadInt64();
		}
	}
}
