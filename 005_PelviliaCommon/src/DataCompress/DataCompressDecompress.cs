/*
 * GZip-compresses byte arrays and stores blocks in a stream as a header followed by either the
 * compressed or the original bytes, whichever is smaller. CompressBlockData_2_Stream writes a
 * DataBlockHeaderInfo and then the payload; DecompressStream_2_BlockData reads that header to
 * learn which form follows and how many bytes to take, so both sides depend on the same header
 * layout.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
namespace Pelvilia.Common.DataCompress
{
	public class DataCompressDecompress
	{
		public static byte[] Compress(byte[] srcData)
		{
			byte[] array = null;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				// The GZipStream is disposed before ToArray because the gzip footer is written on
				// dispose; leaveOpen true keeps memoryStream usable after that.
				using (GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
				{
					gZipStream.Write(srcData, 0, srcData.Length);
					gZipStream.Flush();
				}
				array = memoryStream.ToArray();
			}
			return array;
		}
		public static byte[] Decompress(byte[] data)
		{
			byte[] array = null;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (MemoryStream memoryStream2 = new MemoryStream(data))
				{
					using (GZipStream gZipStream = new GZipStream(memoryStream2, CompressionMode.Decompress, true))
					{
						gZipStream.Flush();
						int count;
						// The buffer is sized to the compressed input only as a chunk size;
						// decompressed output is usually larger and builds up in memoryStream over
						// several reads.
						byte[] array2 = new byte[data.Length];
						while ((count = gZipStream.Read(array2, 0, array2.Length)) > 0)
						{
							memoryStream.Write(array2, 0, count);
						}
					}
				}
				array = memoryStream.ToArray();
			}
			return array;
		}
		public static void CompressBlockData_2_Stream(byte[] blockData, FileStream fs)
		{
			DataBlockHeaderInfo dataBlockHeaderInfo = new DataBlockHeaderInfo();
			dataBlockHeaderInfo.OriginDataSize = blockData.Length;
			byte[] array = DataCompressDecompress.Compress(blockData);
			dataBlockHeaderInfo.CompressDataSize = array.Length;
			byte[] buffer;
			// Compressed bytes are kept only when strictly smaller: a 100-byte block that
			// compresses to 120 bytes is stored as Origin with its 100 raw bytes, while
			// CompressDataSize still records 120.
			if (dataBlockHeaderInfo.OriginDataSize > array.Length)
			{
				dataBlockHeaderInfo.CompressType = DataBlockCompressType.Compress;
				buffer = array;
			}
			else
			{
				dataBlockHeaderInfo.CompressType = DataBlockCompressType.Origin;
				buffer = blockData;
			}
			dataBlockHeaderInfo.Write(fs);
			BinaryWriter binaryWriter = new BinaryWriter(fs);
			binaryWriter.Write(buffer);
		}
		public static byte[] DecompressStream_2_BlockData(FileStream fs)
		{
			DataBlockHeaderInfo dataBlockHeaderInfo = new DataBlockHeaderInfo();
			dataBlockHeaderInfo.Read(fs);
			byte[] array = null;
			BinaryReader binaryReader = new BinaryReader(fs);
			if (dataBlockHeaderInfo.CompressType == DataBlockCompressType.Compress)
			{
				array = DataCompressDecompress.Decompress(binaryReader.ReadBytes(dataBlockHeaderInfo.CompressDataSize));
			}
			else
			{
				// A header whose CompressType is neither value leaves the result null.
				if (dataBlockHeaderInfo.CompressType == DataBlockCompressType.Origin)
				{
					array = binaryReader.ReadBytes(dataBlockHeaderInfo.OriginDataSize);
				}
			}
			return array;
		}
	}
	/// <summary>
	/// Block header holding the original size and compressed size as 4-byte ints, then the storage
	/// type as its member name; Read parses them in that same order.
	/// </summary>
	public class DataBlockHeaderInfo
	{
		private int _originDataSize;
		private int _compressDataSize;
		private DataBlockCompressType _compressType;
		public int OriginDataSize
		{
			get
			{
				return this._originDataSize;
			}
			set
			{
				this._originDataSize = value;
			}
		}
		public int CompressDataSize
		{
			get
			{
				return this._compressDataSize;
			}
			set
			{
				this._compressDataSize = value;
			}
		}
		public DataBlockCompressType CompressType
		{
			get
			{
				return this._compressType;
			}
			set
			{
				this._compressType = value;
			}
		}
		public void Write(FileStream fs)
		{
			BinaryWriter binaryWriter = new BinaryWriter(fs);
			binaryWriter.Write(this.OriginDataSize);
			binaryWriter.Write(this.CompressDataSize);
			binaryWriter.Write(this.CompressType.ToString());
		}
		public void Read(FileStream fs)
		{
			BinaryReader binaryReader = new BinaryReader(fs);
			this.OriginDataSize = binaryReader.ReadInt32();
			this.CompressDataSize = binaryReader.ReadInt32();
			this.CompressType = (DataBlockCompressType)Enum.Parse(typeof(DataBlockCompressType), binaryReader.ReadString());
		}
	}
	public enum DataBlockCompressType
	{
		None,
		Origin,
		Compress
	}
}
