/*
 * Packs one file or directory into a stream as a CustomFileHeaderInfo, followed for a file by its
 * content cut into blocks of at most 65536 bytes, each written through DataCompressDecompress.
 * Decompress reverses this for file entries, reading blocks until the header's ContentSize is
 * covered; a directory entry is only a header with size 0 and yields no output.
 */
using System;
using System.IO;
using System.IO.Compression;
using Pelvilia.Common.Tools;
namespace Pelvilia.Common.DataCompress
{
	public class FileCompressDecompress
	{
		private static int _maxCompressBlockSize = 65536;
		private static int MaxCompressBlockSize
		{
			get
			{
				return FileCompressDecompress._maxCompressBlockSize;
			}
		}
		public static void Compress(string fileFullPath, FileStream destFS)
		{
			FileInfo fileInfo = new FileInfo(fileFullPath);
			if ((fileInfo.Attributes & FileAttributes.Directory) != (FileAttributes)0)
			{
				FileCompressDecompress.Compress_Dir(fileFullPath, destFS);
				return;
			}
			FileCompressDecompress.Compress_File(fileFullPath, destFS);
		}
		public static void Decompress(FileStream fs_src, FileStream fs_dest)
		{
			CustomFileHeaderInfo customFileHeaderInfo = new CustomFileHeaderInfo();
			customFileHeaderInfo.Read(fs_src);
			// The header is consumed whatever its kind, but only File entries have block data
			// after it to copy into fs_dest.
			if (customFileHeaderInfo.Type == CustomFileType.File)
			{
				FileCompressDecompress.Decompress_FileContent(fs_src, customFileHeaderInfo.ContentSize, fs_dest);
			}
		}
		private static void Compress_Dir(string dirFullPath, FileStream destFS)
		{
			CustomFileHeaderInfo customFileHeaderInfo = new CustomFileHeaderInfo();
			customFileHeaderInfo.ContentSize = 0L;
			customFileHeaderInfo.Type = CustomFileType.Directory;
			DirectoryInfo directoryInfo = new DirectoryInfo(dirFullPath);
			customFileHeaderInfo.Name = directoryInfo.Name;
			customFileHeaderInfo.Write(destFS);
		}
		private static void Compress_File(string fileFullPath, FileStream fs)
		{
			FileInfo fileInfo = new FileInfo(fileFullPath);
			CustomFileHeaderInfo customFileHeaderInfo = new CustomFileHeaderInfo();
			customFileHeaderInfo.Type = CustomFileType.File;
			customFileHeaderInfo.Name = fileInfo.Name;
			customFileHeaderInfo.ContentSize = fileInfo.Length;
			customFileHeaderInfo.Write(fs);
			FileCompressDecompress.Compress_FileContent(fileFullPath, customFileHeaderInfo.ContentSize, fs);
		}
		private static void Decompress_FileContent(FileStream fs_src, long contentSize, FileStream fs_dest)
		{
			long num = contentSize;
			// Counts down by each block's decompressed length, so a ContentSize of 0 reads no
			// blocks, matching an empty file, for which Compress_FileContent writes none.
			while (num > 0L)
			{
				byte[] array = DataCompressDecompress.DecompressStream_2_BlockData(fs_src);
				fs_dest.Write(array, 0, array.Length);
				num -= (long)array.Length;
			}
		}
		private static void Compress_FileContent(string fileFullPath, long contentSize, FileStream fs)
		{
			using (FileStream fileStream = new FileStream(fileFullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				long num = contentSize;
				// Full blocks go out while more than one block's worth remains, then the rest as
				// one block: 150000 bytes become 65536, 65536 and 18928, and exactly 65536 bytes
				// skips the loop and becomes a single tail block.
				while (num > (long)FileCompressDecompress.MaxCompressBlockSize)
				{
					FileCompressDecompress.Compress_FileBlockData(fileStream, FileCompressDecompress.MaxCompressBlockSize, fs);
					num -= (long)FileCompressDecompress.MaxCompressBlockSize;
				}
				if (num > 0L)
				{
					// num is at most 65536 here, so the conversion to int fits.
					int blockDataSize = Convert.ToInt32(num);
					FileCompressDecompress.Compress_FileBlockData(fileStream, blockDataSize, fs);
				}
			}
		}
		private static void Compress_FileBlockData(FileStream fs_src, int blockDataSize, FileStream fs)
		{
			BinaryReader binaryReader = new BinaryReader(fs_src);
			byte[] array = binaryReader.ReadBytes(blockDataSize);
			// ReadBytes returns fewer bytes when the source ends early, e.g. if the file shrank
			// after its length was taken; the blocks would no longer match the header's size, so
			// this throws instead.
			if (array.Length != blockDataSize)
			{
				throw new CustomApplicationException(string.Concat(new object[]
				{
					"blockData.Length = ",
					array.Length,
					",blockDataSize = ",
					blockDataSize
				}));
			}
			DataCompressDecompress.CompressBlockData_2_Stream(array, fs);
		}
	}
}
