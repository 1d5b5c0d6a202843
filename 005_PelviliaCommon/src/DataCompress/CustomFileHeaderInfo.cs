/*
 * Holds the header that precedes one packed entry (its kind, name and byte count) and writes or
 * reads it on a FileStream. Write and Read must keep the same field order, kind then name then
 * size, or every later read is misaligned.
 */
using System;
using System.IO;
using System.IO.Compression;
namespace Pelvilia.Common.DataCompress
{
	public enum CustomFileType
	{
		None,
		Directory,
		File
	}
	public class CustomFileHeaderInfo
	{
		private string _name = string.Empty;
		private CustomFileType _type;
		private long _contentSize;
		public CustomFileType Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		public long ContentSize
		{
			get
			{
				return this._contentSize;
			}
			set
			{
				this._contentSize = value;
			}
		}
		public void Write(FileStream fs)
		{
			BinaryWriter binaryWriter = new BinaryWriter(fs);
			binaryWriter.Write(this.Type.ToString());
			binaryWriter.Write(this.Name.ToString());
			binaryWriter.Write(this.ContentSize);
		}
		public void Read(FileStream fs)
		{
			BinaryReader binaryReader = new BinaryReader(fs);
			// The kind is stored as its member name, so Enum.Parse throws on text that names no
			// CustomFileType member, and renaming a member stops older headers from reading.
			this.Type = (CustomFileType)Enum.Parse(typeof(CustomFileType), binaryReader.ReadString());
			this.Name = binaryReader.ReadString();
			this.ContentSize = binaryReader.ReadInt64();
		}
	}
}
