#pragma warning disable SYSLIB0011 // BinaryFormatter is obsolete in .NET 5 and later
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using App.Sessions;
using Core;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using Resources;

namespace App.Toolkit
{
	/// <summary>
	/// Holds at most one stream at a time. Opening again while a stream is held is handled
	/// differently per entry point: some close the old stream first, and others refuse with false.
	/// </summary>
	public class StorageFile
	{
		#region Variables
		/// <summary>
		/// Set to true only by Create_c after a TitleContainer stream opens, and cleared by every
		/// other opener and by Close. WriteObject, WriteBytes and WriteBytesAsync refuse to run
		/// while it is true, so package streams are never written through this class.
		/// </summary>
		private System.Boolean isCreated;
		#region 流
		#region 实例成员引用
		#region StorageFile.Stream
		/// <summary>
		/// The single underlying stream. The instance owns it, and Close disposes it. Every read
		/// and write path checks this field first.
		/// </summary>
		private System.IO.Stream _stream;
		#endregion
		#region StorageFile.StreamReader
		/// <summary>
		/// Wraps _stream for ReadLine. While it is set, the binary paths (ReadObject, WriteObject,
		/// WriteBytes) refuse to run, because a StreamReader may already have buffered bytes ahead
		/// of the stream position.
		/// </summary>
		private System.IO.StreamReader _reader;
		#endregion
		#region StorageFile.StreamWriter
		/// <summary>
		/// Wraps _stream for WriteLine. Its NewLine is fixed when it is attached and does not
		/// follow later changes to UseCrLfNewLine.
		/// </summary>
		private System.IO.StreamWriter _writer;
		#endregion
		#endregion
		#endregion
		#region 静态成员引用
		#region StorageFile.UseCrLfNewLine
		/// <summary>
		/// Process-wide switch read by AttachWriter and JsonText.Serialize2 at the moment they run.
		/// Setting it affects only writers attached and JSON produced afterwards, across all
		/// instances.
		/// </summary>
		public static System.Boolean UseCrLfNewLine = false;
		#endregion
		#endregion
		#endregion

		#region Methods

		#region Is
		/// <summary>
		/// 流存在
		/// </summary>
		public System.Boolean HasStream()
		{
			return this._stream != null;
		}
		/// <summary>
		/// 读取器存在
		/// </summary>
		public System.Boolean HasReader()
		{
			return this._reader != null;
		}
		#endregion

		#region 构造器
		public StorageFile()
		{
		}

		/// <summary>
		/// The writer reference is dropped before Close runs, so Close disposes only the reader and
		/// the stream here.
		/// </summary>
		~StorageFile()
		{
			this._writer = null;
			this.Close();
		}
		#endregion

		#region 实例成员

		#region 创建

		#region Open
		/// <summary>
		/// Opens an existing file for reading and writing, or opens a package entry read-only. No
		/// reader or writer is attached. With results false, failures are not logged, except the
		/// already-open case.
		/// </summary>
		public System.Boolean Open(System.String fileName, System.Boolean results = true)
		{
			if (StorageFile.IsPackagePath(fileName))
			{
				return this.Create_c(fileName, results);
			}
			return this.Create_n(fileName, false, results);
		}
		/// <summary>
		/// Checks existence first without logging, so a missing file returns false silently. Its
		/// results flag defaults to false, unlike Open.
		/// </summary>
		public System.Boolean OpenIfExists(System.String fileName, System.Boolean results = false)
		{
			if (!StorageFile.FileExists(fileName, false))
			{
				return false;
			}
			if (StorageFile.IsPackagePath(fileName))
			{
				return this.Create_c(fileName, results);
			}
			return this.Create_n(fileName, false, results);
		}

		#region Create_c
		/// <summary>
		/// Opens a package entry through TitleContainer. Any stream already held is closed with a
		/// log entry before the new one is opened.
		/// </summary>
		System.Boolean Create_c(System.String fileName, System.Boolean results = true)
		{
			if (this.HasStream())
			{
				Log.Error("文件已打开：" + fileName);
				this.Close();
			}
			// The flag is cleared before the attempt so that a failed open never leaves it set
			// from an earlier stream.
			this.isCreated = false;
			if (String.IsNullOrEmpty(fileName))
			{
				if (results)
				{
					Log.Error("文件名不能为空。");
				}
				return false;
			}
			try
			{
				this._stream = TitleContainer.OpenStream(fileName);
			}
			catch (System.Exception ex)
			{
				if (results)
				{
					Log.Error(ex, null);
				}
				return false;
			}
			this.isCreated = true;
			return true;
		}
		/// <summary>
		/// Opens an existing file; FileMode.Open throws if the file is missing, and that is caught
		/// as a failure. When isWrite is true the stream gets read access only; otherwise it gets
		/// the default read/write access. A stream already held is closed first.
		/// </summary>
		System.Boolean Create_n(System.String fileName, System.Boolean isWrite = false, System.Boolean results = true)
		{
			if (this.HasStream())
			{
				Log.Error("文件已打开：" + fileName);
				this.Close();
			}
			if (String.IsNullOrEmpty(fileName))
			{
				if (results)
				{
					Log.Error("文件名不能为空。");
				}
				return false;
			}
			System.Boolean isSucceed = true;
			try
			{
				if (isWrite)
				{
					this._stream = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read);
				}
				else
				{
					this._stream = System.IO.File.Open(fileName, FileMode.Open);
				}
			}
			catch (System.Exception ex)
			{
				if (results)
				{
					Log.Error(ex, null);
				}
				isSucceed = false;
			}
			if (!isSucceed)
			{
				return false;
			}
			this.isCreated = false;
			return true;
		}
		#endregion
		#region Create_n
		/// <summary>
		/// Creates or truncates a local file for writing. A package path is refused unless
		/// allowPackagePath is true. Even then, the path is passed to File.Open, not to
		/// TitleContainer.
		/// </summary>
		public System.Boolean CreateStream(System.String fileName, System.Boolean allowPackagePath = false)
		{
			if (StorageFile.IsPackagePath(fileName))
			{
				if (allowPackagePath)
				{
					// With a single argument, C# picks the one-parameter Create_n over the
					// overload with optional parameters, so this call creates the file rather than
					// opening an existing one.
					return this.Create_n(fileName);
				}
				Log.NotSupported(null);
				return false;
			}
			return this.Create_n(fileName);
		}
		/// <summary>
		/// Unlike the three-parameter overload, this one refuses with false when a stream is
		/// already held, instead of closing it. FileMode.Create truncates an existing file to zero
		/// length.
		/// </summary>
		System.Boolean Create_n(System.String fileName)
		{
			if (String.IsNullOrEmpty(fileName))
			{
				Log.Error("文件名不能为空。");
				return false;
			}
			if (this.HasStream())
			{
				Log.Error("文件已打开：" + fileName);
				return false;
			}
			System.Boolean isSucceed = true;
			try
			{
				this._stream = System.IO.File.Open(fileName, FileMode.Create);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				isSucceed = false;
			}
			if (!isSucceed)
			{
				return false;
			}
			this.isCreated = false;
			return true;
		}
		#endregion

		/// <summary>
		/// Opens a local file positioned at its end, creating it when missing. Package paths are
		/// refused.
		/// </summary>
		public System.Boolean OpenAppend(System.String fileName)
		{
			if (StorageFile.IsPackagePath(fileName))
			{
				Log.NotSupported(null);
				return false;
			}
			return this.CreateToRead_Info(fileName);
		}

		System.Boolean CreateToRead_Info(System.String fileName)
		{
			if (String.IsNullOrEmpty(fileName))
			{
				Log.Error("文件名不能为空。");
				return false;
			}
			if (this.HasStream())
			{
				Log.Error("文件已打开：" + fileName);
				return false;
			}
			try
			{
				// File.Open with FileMode.Append grants write access only, so reads on this stream
				// throw, and those exceptions are caught and logged by the read methods.
				this._stream = System.IO.File.Open(fileName, FileMode.Append);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
			this.isCreated = false;
			return true;
		}
		#endregion
		#endregion

		#region 打开读取器/写入器

		#region AttachReader
		/// <summary>
		/// Requires an open stream and no existing reader. The reader shares _stream and does not
		/// copy it, so Close must dispose both.
		/// </summary>
		public System.Boolean AttachReader()
		{
			if (!this.HasStream())
			{
				Log.Error("文件未打开。");
				return false;
			}
			if (this._reader != null)
			{
				Log.Error("文件读取器已打开。");
				return false;
			}
			try
			{
				this._reader = new System.IO.StreamReader(this._stream);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
			return true;
		}
		#endregion
		#region AttachWriter
		/// <summary>
		/// Same preconditions as AttachReader, but for the writer. The line ending becomes
		/// Macro.NL_RN when UseCrLfNewLine is true and Macro.NL_N otherwise.
		/// </summary>
		public System.Boolean AttachWriter()
		{
			if (!this.HasStream())
			{
				Log.Error("文件未打开。");
				return false;
			}
			if (this._writer != null)
			{
				Log.Error("文件写入器已打开。");
				return false;
			}
			try
			{
				this._writer = new System.IO.StreamWriter(this._stream);
				if (StorageFile.UseCrLfNewLine)
				{
					this._writer.NewLine = Macro.NL_RN;
				}
				else
				{
					this._writer.NewLine = Macro.NL_N;
				}
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
			return true;
		}
		#endregion

		#endregion

		#region OpenTextReader

		#region OpenTextReader
		/// <summary>
		/// Opens a stream and attaches a reader in one step. If attaching fails, the stream just
		/// opened is closed again, so a false result leaves the instance empty.
		/// </summary>
		public System.Boolean OpenTextReader(System.String fileName, System.Boolean results = true)
		{
			if (StorageFile.IsPackagePath(fileName))
			{
				return this._OpenInternal_c(fileName, results);
			}
			return this._OpenInternal_n(fileName, results);
		}
		#endregion
		#region OpenInternal
		System.Boolean _OpenInternal_c(System.String fileName, System.Boolean results = true)
		{
			if (!this.Create_c(fileName, results))
			{
				return false;
			}
			if (!this.AttachReader())
			{
				this.Close();
				return false;
			}
			return true;
		}
		/// <summary>
		/// Passes isWrite as true to Create_n, so the local file is opened with read access only.
		/// </summary>
		System.Boolean _OpenInternal_n(System.String fileName, System.Boolean results = true)
		{
			if (!this.Create_n(fileName, true, results))
			{
				return false;
			}
			if (!this.AttachReader())
			{
				this.Close();
				return false;
			}
			return true;
		}
		#endregion
		#endregion

		#region OpenTextReaderQuiet
		/// <summary>
		/// Same as OpenTextReader, with logging of open failures turned off. An empty name or an
		/// already-open stream is still logged.
		/// </summary>
		public System.Boolean OpenTextReaderQuiet(System.String fileName)
		{
			return this.OpenTextReader(fileName, false);
		}
		#endregion

		#region 读取
		#region ReadLine
		/// <summary>
		/// Returns null in three cases: at end of stream, when no stream or reader is open, and on
		/// a read error. Callers that loop until null stop at any of these without being able to
		/// tell them apart.
		/// </summary>
		public System.String ReadLine()
		{
			if (this._stream == null)
			{
				Log.Error("文件未打开。");
				return null;
			}
			if (this._reader == null)
			{
				Log.Error("文件读取器未打开。");
				return null;
			}
			try
			{
				return this._reader.ReadLine();
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return null;
			}
		}
		#endregion
		#endregion

		#region 写入
		/// <summary>
		/// The StreamWriter buffers text, so data reaches _stream only when the writer flushes or
		/// is disposed by Close.
		/// </summary>
		public System.Boolean WriteLine(System.String content)
		{
			if (this._stream == null)
			{
				Log.Error("文件未打开。");
				return false;
			}
			if (this._writer == null)
			{
				Log.Error("文件写入器未打开。");
				return false;
			}
			try
			{
				this._writer.WriteLine(content);
				return true;
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
		}
		#endregion

		#region 读写
		/// <summary>
		/// Builds a new formatter on every call. ReadObject and WriteObject both use it, so written
		/// and read data pass through the same binder.
		/// </summary>
		public static BinaryFormatter CreateBinaryFormatter()
		{
			return new BinaryFormatter
			{
				Binder = new VersionTolerantBinder()
			};
		}

		#region 数据结构
		/// <summary>
		/// Rewrites assembly identity so that objects serialized under one fixed assembly name
		/// resolve against whatever assembly is running now.
		/// </summary>
		public sealed class VersionTolerantBinder : System.Runtime.Serialization.SerializationBinder
		{
			public override System.Type BindToType(System.String _type, System.String _info)
			{
				// The incoming assembly-name parameter is ignored. Every occurrence of the fixed
				// name inside the type-name string, such as in generic argument lists, is replaced
				// with the running assembly's full name, and the type is then looked up in the
				// running assembly. If lookup fails, Type.GetType returns null.
				System.String Localize_Old = "FreeSolitaire3D.WP8";
				System.String Localize = Assembly.GetExecutingAssembly().FullName;
				_info = _info.Replace(Localize_Old, Localize);
				return Type.GetType(String.Format("{0}, {1}", _info, Localize));
			}
			public override void BindToName(System.Type _type, out System.String _info, out System.String _name)
			{
				//基类方法将它们设置为 type 参数的名称和程序集。派生类可以重写此方法来提供适合于特定需求的类型名称和程序集名称。
				base.BindToName(_type, out _info, out _name);
				// Every serialized type is recorded under the same fixed assembly name that
				// BindToType maps back, whatever assembly really defines it.
				_info = "FreeSolitaire3D.WP8";
			}
		}
		#endregion

		#region 读取
		/// <summary>
		/// Deserializes one object from the current stream position. The stream position advances
		/// past it, so successive calls read successive objects. hasException is false only when
		/// Deserialize returns and the cast to T succeeds.
		/// </summary>
		public T ReadObject<T>(out System.Boolean hasException, System.Boolean results = true)
		{
			if (this._stream == null)
			{
				Log.Error("文件未打开。");
				hasException = true;
				return default(T);
			}
			// A reader may already have consumed stream bytes into its buffer, so binary reads are
			// refused while one is attached.
			if (this._reader != null)
			{
				Log.Error("文件读取器不能打开。");
				hasException = true;
				return default(T);
			}
			try
			{
				hasException = false;
				return (T)(StorageFile.CreateBinaryFormatter().Deserialize(this._stream));
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				hasException = true;
				return default(T);
			}
		}
		#endregion
		#region 写入
		/// <summary>
		/// Serializes one object at the current stream position. Null values are refused before the
		/// formatter is created.
		/// </summary>
		public System.Boolean WriteObject<T>(T value)
		{
			if (this.isCreated)
			{
				Log.Error("文件不能以只读方式打开。");
				return false;
			}
			if (this._stream == null)
			{
				Log.Error("文件未打开。");
				return false;
			}
			if (this._reader != null)
			{
				Log.Error("文件读取器不能打开。");
				return false;
			}
			if (value == null)
			{
				Log.Error("结构数据不能为空。");
				return false;
			}
			try
			{
				StorageFile.CreateBinaryFormatter().Serialize(this._stream, value);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
			return true;
		}
		#endregion

		#region ReadBytes
		/// <summary>
		/// Reads exactly length bytes with one Stream.Read call. For example, with length 16 and
		/// Read returning 10, the method logs and returns null, and those 10 bytes stay consumed
		/// because the stream position has moved. A length below 1 is rejected before any read.
		/// </summary>
		public System.Byte[] ReadBytes(int length)
		{
			if (this._stream == null)
			{
				Log.Error("文件未打开。");
				return null;
			}
			if (length < 1)
			{
				Log.InvalidArgument(null);
				return null;
			}
			Byte[] bytes = null;
			try
			{
				// 由于字节数组是引用类型，所以数组实际上将存储在堆上。
				using (var manageStream = new System.IO.MemoryStream())
				{
					var array = new Byte[length];
					var readLength = this._stream.Read(array, 0, array.Length);
					if (readLength != length)
					{
						Log.Error("实际读取字节长度：" + readLength.ToString() + "。理论读取字节长度：" + length.ToString() + StringTable.Text34());
						return null;
					}
					// The bytes are copied through a MemoryStream and its length is checked again
					// before returning. The result is always a new array of exactly length bytes.
					manageStream.Write(array, 0, readLength);
					// 获取数据
					bytes = manageStream.ToArray();
					if (bytes.Length != length)
					{
						Log.InvalidOperation(null);
						return null;
					}
					return bytes;
				}
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return null;
			}
		}
		#region ReadBytesAsync
		/// <summary>
		/// Async form of ReadBytes with the same single-read rule. A short ReadAsync result yields
		/// null rather than a retry.
		/// </summary>
		public async System.Threading.Tasks.Task<System.Byte[]> ReadBytesAsync(int length)
		{
			if (this._stream == null)
			{
				Log.Error("文件未打开。");
				return null;
			}
			if (length < 1)
			{
				Log.InvalidArgument(null);
				return null;
			}
			Byte[] returns = null;
			try
			{
				using (var manageStream = new System.IO.MemoryStream())
				{
					var array = new Byte[length];
					var readLength = await this._stream.ReadAsync(array, 0, array.Length);
					if (readLength != length)
					{
						Log.Error("实际读取字节长度：" + readLength.ToString() + "。理论读取字节长度：" + length.ToString() + StringTable.Text34());
						return null;
					}
					await manageStream.WriteAsync(array, 0, readLength);
					returns = manageStream.ToArray();
					if (returns.Length != length)
					{
						Log.InvalidOperation(null);
						return null;
					}
					return returns;
				}
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return null;
			}
		}
		#endregion
		#endregion
		#region Write

		#region ReadIntoBuffer
		/// <summary>
		/// Fills array from the current stream position. When count is omitted it defaults to the
		/// rest of the array; for example, a length of 8 and an offset of 3 give a count of 5. A
		/// short read counts as failure, with the consumed bytes lost.
		/// </summary>
		public System.Boolean ReadIntoBuffer(System.Byte[] array, System.Int32 offset = 0, System.Int32? count = null)
		{
			if (this._stream == null)
			{
				Log.Error("文件未打开。");
				return false;
			}
			if (array == null || array.Length == 0)
			{
				Log.Error("数据为空。");
				return false;
			}
			if (!count.HasValue)
			{
				count = array.Length - offset;
			}
			// An explicit negative count passes this check, but Stream.Read then throws, and that
			// exception is caught below as a failure.
			if (offset < 0 || offset > array.Length || offset + count.Value > array.Length)
			{
				Log.Error("数组偏移量：" + offset + StringTable.Text31() + count.Value + StringTable.Text31() + array.Length);
				return false;
			}
			try
			{
				var readLength = this._stream.Read(array, offset, count.Value);
				if (readLength < count.Value)
				{
					Log.Error("实际读取字节长度：" + readLength + "。理论读取字节长度：" + count.Value);
					return false;
				}
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
			return true;
		}
		#endregion
		#region WriteBytes
		/// <summary>
		/// The array is taken by ref but is not reassigned or modified. It uses the same offset and
		/// count defaults and checks as ReadIntoBuffer, plus the write-side guards on isCreated and
		/// an attached reader.
		/// </summary>
		public System.Boolean WriteBytes([In] [Tracked] ref System.Byte[] array, System.Int32 offset = 0, System.Int32? count = null)
		{
			if (this.isCreated)
			{
				Log.Error("文件不能以只读方式打开。");
				return false;
			}
			if (this._stream == null)
			{
				Log.Error("文件未打开。");
				return false;
			}
			if (this._reader != null)
			{
				Log.Error("文件读取器不能打开。");
				return false;
			}
			if (array == null || array.Length == 0)
			{
				Log.Error("数据为空。");
				return false;
			}
			if (!count.HasValue)
			{
				count = array.Length - offset;
			}
			if (offset < 0 || offset > array.Length || offset + count.Value > array.Length)
			{
				Log.Error("数组偏移量：" + offset + StringTable.Text31() + count.Value + StringTable.Text31() + array.Length);
				return false;
			}
			try
			{
				this._stream.Write(array, offset, count.Value);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
			return true;
		}
		#region WriteBytesAsync
		/// <summary>
		/// Async form of WriteBytes with identical guards. It takes the array by value because
		/// async methods cannot have ref parameters.
		/// </summary>
		public async System.Threading.Tasks.Task<System.Boolean> WriteBytesAsync(System.Byte[] array, System.Int32 offset = 0, System.Int32? count = null)
		{
			if (this.isCreated)
			{
				Log.Error("文件不能以只读方式打开。");
				return false;
			}
			if (this._stream == null)
			{
				Log.Error("文件未打开。");
				return false;
			}
			if (this._reader != null)
			{
				Log.Error("文件读取器不能打开。");
				return false;
			}
			if (array == null || array.Length == 0)
			{
				Log.Error("数据为空。");
				return false;
			}
			if (!count.HasValue)
			{
				count = array.Length - offset;
			}
			if (offset < 0 || offset > array.Length || offset + count.Value > array.Length)
			{
				Log.Error("数组偏移量：" + offset + StringTable.Text31() + count.Value + StringTable.Text31() + array.Length);
				return false;
			}
			try
			{
				await this._stream.WriteAsync(array, offset, count.Value);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
			return true;
		}
		#endregion
		#region WriteAllBytes
		/// <summary>
		/// Creates or truncates fileName, writes the whole array, and closes the file. If the write
		/// fails, the partial file is deleted. An empty array also counts as a failure, so for
		/// example passing zero bytes leaves no file behind and returns false.
		/// </summary>
		public static System.Boolean WriteAllBytes(System.String fileName, System.Byte[] array)
		{
			var manage_c = new StorageFile();
			if (!manage_c.CreateStream(fileName, false))
			{
				return false;
			}
			if (!manage_c.WriteBytes(ref array, 0, null))
			{
				manage_c.Close();
				StorageFile.DeleteFile(fileName, true);
				return false;
			}
			manage_c.Close();
			return true;
		}
		/// <summary>
		/// Async counterpart of WriteAllBytes with the same cleanup on failure.
		/// </summary>
		public static async System.Threading.Tasks.Task<System.Boolean> WriteAllBytesAsync(System.String fileName, System.Byte[] array)
		{
			var manage_c = new StorageFile();
			if (!manage_c.CreateStream(fileName, false))
			{
				return false;
			}
			if (!await manage_c.WriteBytesAsync(array))
			{
				manage_c.Close();
				StorageFile.DeleteFile(fileName, true);
				return false;
			}
			manage_c.Close();
			return true;
		}
		#endregion
		#endregion
		#endregion

		#region Struct
		/// <summary>
		/// Reads exactly as many bytes as BinaryHelper.IntPtrSize reports for structure, then
		/// converts them in place. A missing or non-positive size fails before any read, so the
		/// stream position is unchanged in that case.
		/// </summary>
		public System.Boolean ReadStruct<T>(ref T structure) where T : struct
		{
			var sizeL = BinaryHelper.IntPtrSize(structure);
			if (!sizeL.HasValue || sizeL.Value <= 0)
			{
				Log.Error("结构体大小无效。");
				return false;
			}
			var array = new Byte[sizeL.Value];
			if (!this.ReadIntoBuffer(array))
			{
				return false;
			}
			if (!BinaryHelper.StructFromBytes(array, ref structure))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Same byte count and read as ReadStruct, but the conversion goes through
		/// ReplaySerializer.StructFromBytes with the caller's mapper.
		/// </summary>
		public System.Boolean ReadStructConverted<T>(ref T structure, ReplaySerializer.Mapper<T> tMapper) where T : struct
		{
			var sizeL = BinaryHelper.IntPtrSize(structure);
			if (!sizeL.HasValue || sizeL.Value <= 0)
			{
				Log.Error("结构体大小无效。");
				return false;
			}
			var array = new Byte[sizeL.Value];
			if (!this.ReadIntoBuffer(array))
			{
				return false;
			}
			if (!ReplaySerializer.StructFromBytes(array, ref structure, tMapper))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Converts structure to bytes with BinaryHelper and writes them all through WriteBytes, so
		/// every write-side guard of WriteBytes applies.
		/// </summary>
		public System.Boolean WriteStruct<T>([In] [Tracked] ref T structure) where T : struct
		{
			var array = BinaryHelper.StructToBytes(structure);
			if (array == null)
			{
				return false;
			}
			return this.WriteBytes(ref array, 0, null);
		}
		/// <summary>
		/// Like WriteAllBytes but for one struct: create the file, write, close, and delete the
		/// file if the write fails.
		/// </summary>
		public static System.Boolean WriteStructFile<T>(System.String fileName, [In] [Tracked] ref T structure) where T : struct
		{
			var manage_c = new StorageFile();
			if (!manage_c.CreateStream(fileName, false))
			{
				return false;
			}
			if (!manage_c.WriteStruct<T>(ref structure))
			{
				manage_c.Close();
				StorageFile.DeleteFile(fileName, true);
				return false;
			}
			manage_c.Close();
			return true;
		}
		#endregion

		#region 不支持
		/// <summary>
		/// This method and the Seek, Reset and GetPosition members below only log NotAvailable.
		/// Each returns false, and GetPosition returns 0, whatever the arguments or the stream
		/// state.
		/// </summary>
		public System.Boolean ReadUnsupported()
		{
			Log.Report(Log.LogMessageKind.NotAvailable);
			return false;
		}
		public System.Boolean SeekAbsolute(System.UInt64 position)
		{
			Log.Report(Log.LogMessageKind.NotAvailable);
			return false;
		}
		public System.Boolean SeekRelative(System.UInt64 offset)
		{
			Log.Report(Log.LogMessageKind.NotAvailable);
			return false;
		}
		public System.Boolean ResetUnsupported()
		{
			Log.Report(Log.LogMessageKind.NotAvailable);
			return false;
		}
		public System.UInt64 GetPosition()
		{
			Log.Report(Log.LogMessageKind.NotAvailable);
			return 0ul;
		}
		#endregion

		#region IsEndOfStream
		/// <summary>
		/// Compares Position with Length of the underlying stream, so the stream must support both.
		/// With no stream open, this returns false, not true.
		/// </summary>
		public System.Boolean IsEndOfStream()
		{
			if (this._stream == null)
			{
				Log.Error("文件未打开。");
				return false;
			}
			if (this._stream.Position >= this._stream.Length)
			{
				return true;
			}
			return false;
		}
		#endregion

		#region 释放
		/// <summary>
		/// Returns at once when no stream is held, so a reader or writer is disposed only together
		/// with a stream. Disposing the reader or writer may already dispose _stream; the later
		/// Dispose call on it is then a repeated call, which streams accept.
		/// </summary>
		public void Close()
		{
			if (!this.HasStream())
			{
				return;
			}
			if (this._reader != null)
			{
				this._reader.Dispose();
				this._reader = null;
			}
			if (this._writer != null)
			{
				this._writer.Dispose();
				this._writer = null;
			}
			if (this._stream != null)
			{
				this._stream.Dispose();
				this._stream = null;
			}
			this.isCreated = false;
		}
		#endregion

		#endregion

		#endregion

		#region 静态成员

		#region 文件和目录操作

		#region 文本
		#region ReadAllText
		/// <summary>
		/// Reads a whole file as one string, or returns null on failure. Package paths are read
		/// through TitleContainer and other paths through File.ReadAllText.
		/// </summary>
		public static System.String ReadAllText(System.String fileName)
		{
			if (StorageFile.IsPackagePath(fileName))
			{
				return StorageFile.ReadAllText_c(fileName);
			}
			return StorageFile.ReadAllText_n(fileName);
		}
		static System.String ReadAllText_c(System.String fileName)
		{
			try
			{
				using (var stream = TitleContainer.OpenStream(fileName))
				{
					return new System.IO.StreamReader(stream).ReadToEnd();
				}
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return null;
			}
		}
		static System.String ReadAllText_n(System.String fileName)
		{
			try
			{
				return System.IO.File.ReadAllText(fileName);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return null;
			}
		}
		#endregion
		#region ReadAllLines
		/// <summary>
		/// Returns all lines as an array, or null on failure. Routing by IsPackagePath matches
		/// ReadAllText.
		/// </summary>
		public static System.String[] ReadAllLines(System.String fileName)
		{
			if (StorageFile.IsPackagePath(fileName))
			{
				return StorageFile.ReadAllLinesFromPackage(fileName);
			}
			return StorageFile.ReadAllLinesFromFile(fileName);
		}
		#region ReadAllLinesAsync
		public static async System.Threading.Tasks.Task<System.String[]> ReadAllLinesAsync(System.String fileName)
		{
			if (StorageFile.IsPackagePath(fileName))
			{
				return await StorageFile.ReadAllLinesFromPackageAsync(fileName);
			}
			return await StorageFile.ReadAllLinesFromFileAsync(fileName);
		}
		#endregion
		public static System.String[] ReadAllLinesFromFile(System.String fileName)
		{
			try
			{
				return System.IO.File.ReadAllLines(fileName);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return null;
			}
		}
		/// <summary>
		/// The read itself is done by Engine.FileEx. Any exception it throws is logged here and
		/// turned into null.
		/// </summary>
		public static async System.Threading.Tasks.Task<System.String[]> ReadAllLinesFromFileAsync(System.String fileName)
		{
			try
			{
				return await Engine.FileEx.ReadAllLinesAsync(fileName);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return null;
			}
		}
		/// <summary>
		/// Reads line by line until ReadLine returns null, so an empty entry gives an empty array.
		/// The array is null only when opening or reading throws.
		/// </summary>
		public static System.String[] ReadAllLinesFromPackage(System.String fileName)
		{
			try
			{
				using (var stream = TitleContainer.OpenStream(fileName))
				using (var reader = new System.IO.StreamReader(stream))
				{
					var lines = new System.Collections.Generic.List<System.String>();
					System.String line;
					while ((line = reader.ReadLine()) != null)
					{
						lines.Add(line);
					}
					return lines.ToArray();
				}
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return null;
			}
		}
		public static async System.Threading.Tasks.Task<System.String[]> ReadAllLinesFromPackageAsync(System.String fileName)
		{
			try
			{
				using (var stream = TitleContainer.OpenStream(fileName))
				using (var reader = new System.IO.StreamReader(stream))
				{
					var lines = new System.Collections.Generic.List<System.String>();
					System.String line;
					while ((line = await reader.ReadLineAsync()) != null)
					{
						lines.Add(line);
					}
					return lines.ToArray();
				}
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return null;
			}
		}
		#endregion
		#endregion

		#region ReadAllBytes
		/// <summary>
		/// Local files only: a package path goes straight to File.ReadAllBytes. Returns null after
		/// logging on any failure.
		/// </summary>
		public static System.Byte[] ReadAllBytesFromFile(System.String fileName)
		{
			System.Byte[] bytes = null;
			try
			{
				bytes = System.IO.File.ReadAllBytes(fileName);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
			}
			return bytes;
		}
		#region ReadAllBytesAsync
		public static async System.Threading.Tasks.Task<byte[]> ReadAllBytesFromFileAsync(System.String fileName)
		{
			try
			{
				return await Engine.FileEx.ReadAllBytesAsync(fileName);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return null;
			}
		}
		#endregion
		#endregion

		#region Json
		#region ReadJson
		/// <summary>
		/// When ReadAllText fails it returns null, and JsonConvert.DeserializeObject then throws on
		/// the null input. That exception is caught too, so both read and parse failures end as
		/// default(T).
		/// </summary>
		public static T ReadJsonSafe<T>(System.String fileName, System.Boolean isLog = true)
		{
			try
			{
				return JsonConvert.DeserializeObject<T>(StorageFile.ReadAllText(fileName));
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return default(T);
			}
		}
		/// <summary>
		/// Forwards only fileName to ReadJsonChecked.
		/// </summary>
		public static T ReadJsonAt<T>(System.String directoryName, System.String fileName, out System.Boolean isSucceed)
		{
			return StorageFile.ReadJsonChecked<T>(fileName, out isSucceed);
		}
		public static T ReadJsonChecked<T>(System.String fileName, out System.Boolean isSucceed)
		{
			try
			{
				// Set before the read, so it stays true only if both reading and deserializing
				// complete without throwing. Both failures land in the catch block.
				isSucceed = true;
				return JsonConvert.DeserializeObject<T>(StorageFile.ReadAllText(fileName));
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				isSucceed = false;
				return default(T);
			}
		}
		#endregion
		#region WriteJson
		/// <summary>
		/// Serializes with JsonText.Serialize2 and overwrites the whole file. Package paths are
		/// refused before serialization.
		/// </summary>
		public static System.Boolean WriteJson<T>(System.String fileName, T value)
		{
			if (StorageFile.IsPackagePath(fileName))
			{
				Log.Error("数据存储UnicodeX51路径不支持写操作。");
				return false;
			}
			try
			{
				var content = StorageFile.JsonText.Serialize2<T>(value);
				System.IO.File.WriteAllText(fileName, content);
				return true;
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
		}
		public static System.Boolean WriteJsonAt<T>(System.String directoryName, System.String fileName, T value)
		{
			return StorageFile.WriteJson<T>(fileName, value);
		}
		#endregion

		#region 数据结构
		/// <summary>
		/// Produces indented JSON with the line ending chosen by UseCrLfNewLine, independent of the
		/// current culture.
		/// </summary>
		public static class JsonText
		{
			public static System.String Serialize2<T>(T value)
			{
				var stringWriter = new System.IO.StringWriter(new StringBuilder(256), CultureInfo.InvariantCulture);
				if (StorageFile.UseCrLfNewLine)
				{
					stringWriter.NewLine = Macro.NL_RN;
				}
				else
				{
					stringWriter.NewLine = Macro.NL_N;
				}
				var serializer = JsonSerializer.CreateDefault();
				using (var jsonWriter = new JsonTextWriter(stringWriter))
				{
					// One tab per nesting level; for example, an object with one property a set to
					// 1 becomes an opening brace, a line holding a tab followed by "a": 1, and a
					// closing brace, separated by the chosen line ending.
					jsonWriter.Formatting = Formatting.Indented;
					jsonWriter.IndentChar = '\t';
					jsonWriter.Indentation = 1;
					serializer.Serialize(jsonWriter, value, typeof(T));
				}
				return stringWriter.ToString();
			}
		}
		#endregion
		#endregion

		#region 结构文件
		/// <summary>
		/// Fills structure from a file whose length must equal the struct size exactly. For
		/// example, a 12-byte struct and a 16-byte file are rejected before the file is opened.
		/// </summary>
		public static System.Boolean OverwriteStruct<T>(System.String fileName, ref T structure) where T : struct
		{
			if (String.IsNullOrEmpty(fileName))
			{
				Log.Error("文件名不能为空。");
				return false;
			}
			var sizeL = BinaryHelper.IntPtrSize(structure);
			if (!sizeL.HasValue)
			{
				return false;
			}
			var fileLength = StorageFile.GetFileSize(fileName, true);
			if (!fileLength.HasValue)
			{
				return false;
			}
			if (sizeL.Value != fileLength.Value)
			{
				Log.Error("文件长度与结构体大小不一致，文件长度：" + fileLength.Value.ToString() + "，结构体大小：" + sizeL.Value.ToString());
				return false;
			}
			var manage_c = new StorageFile();
			// OpenTextReader also attaches a reader, but nothing reads through it. The stream
			// therefore stays at position 0, and ReadStruct reads the whole file directly from it.
			if (!manage_c.OpenTextReader(fileName, true))
			{
				Log.Error(StringTable.Text230() + fileName);
				return false;
			}
			if (!manage_c.ReadStruct<T>(ref structure))
			{
				Log.Error("结构体读取失败：" + fileName);
				manage_c.Close();
				return false;
			}
			manage_c.Close();
			return true;
		}
		/// <summary>
		/// Same size check and open sequence as OverwriteStruct, with the bytes converted through
		/// the caller's mapper.
		/// </summary>
		public static System.Boolean OverwriteStructConverted<T>(System.String fileName, ref T structure, ReplaySerializer.Mapper<T> tMapper) where T : struct
		{
			if (String.IsNullOrEmpty(fileName))
			{
				Log.Error("文件名不能为空。");
				return false;
			}
			var sizeL = BinaryHelper.IntPtrSize(structure);
			if (!sizeL.HasValue)
			{
				return false;
			}
			var fileLength = StorageFile.GetFileSize(fileName, true);
			if (!fileLength.HasValue)
			{
				return false;
			}
			if (sizeL.Value != fileLength.Value)
			{
				Log.Error("文件长度与结构体大小不一致，文件长度：" + fileLength.Value.ToString() + "，结构体大小：" + sizeL.Value.ToString());
				return false;
			}
			var manage_c = new StorageFile();
			if (!manage_c.OpenTextReader(fileName, true))
			{
				Log.Error(StringTable.Text230() + fileName);
				return false;
			}
			if (!manage_c.ReadStructConverted<T>(ref structure, tMapper))
			{
				Log.Error("结构体读取失败：" + fileName);
				manage_c.Close();
				return false;
			}
			manage_c.Close();
			return true;
		}
		#endregion

		#region Create
		/// <summary>
		/// Package paths are refused. After Directory.CreateDirectory, the directory's existence is
		/// checked again before success is reported. An already existing directory also yields
		/// true.
		/// </summary>
		public static System.Boolean CreateDirectory(System.String directoryName, System.Boolean isLog = true)
		{
			if (System.String.IsNullOrEmpty(directoryName))
			{
				Log.Error("目录名不能为空。");
				return false;
			}
			if (StorageFile.IsPackagePath(directoryName))
			{
				Log.Report(Log.LogMessageKind.WriteNotSupported);
				return false;
			}
			try
			{
				if (System.IO.Directory.CreateDirectory(directoryName) == null)
				{
					Log.Error("文件夹创建失败。");
					return false;
				}
			}
			catch (System.Exception ex)
			{
				if (isLog)
				{
					Log.Error(ex, null);
				}
				return false;
			}
			if (!StorageFile.DirectoryExists(directoryName, false))
			{
				if (isLog)
				{
					Log.Error("未能检测到已创建的文件夹：" + directoryName);
				}
				return false;
			}
			return true;
		}
		#endregion
		#region Info
		/// <summary>
		/// Returns the length in bytes, or null on any failure, including a missing file, which
		/// FileInfo.Length reports by throwing. Only the NotSupportedException log depends on
		/// isLog; other errors are always logged.
		/// </summary>
		public static System.Int64? GetFileSize(System.String fileName, System.Boolean isLog = true)
		{
			if (String.IsNullOrEmpty(fileName))
			{
				Log.Error("文件名不能为空。");
				return null;
			}
			System.Int64? returns = null;
			try
			{
				var fileInfo = new FileInfo(fileName);
				returns = fileInfo.Length;
			}
			catch (NotSupportedException)
			{
				if (isLog)
				{
					Log.Error("当前系统环境不支持获取文件长度。");
				}
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
			}
			return returns;
		}
		/// <summary>
		/// Returns null only when the name is empty or the call throws. Otherwise the value comes
		/// straight from File.GetLastWriteTime.
		/// </summary>
		public static System.DateTime? GetLastWriteTime(System.String fileName)
		{
			if (String.IsNullOrEmpty(fileName))
			{
				Log.Error("文件名不能为空。");
				return null;
			}
			System.DateTime? lastWriteTime = null;
			try
			{
				lastWriteTime = System.IO.File.GetLastWriteTime(fileName);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
			}
			return lastWriteTime;
		}
		#endregion
		#region Delete
		/// <summary>
		/// Package paths are refused. File.Delete does not throw for a missing file, so deleting a
		/// file that is not there still returns true.
		/// </summary>
		public static System.Boolean DeleteFile(System.String fileName, System.Boolean isLog = true)
		{
			if (String.IsNullOrEmpty(fileName))
			{
				Log.Error("文件名不能为空。");
				return false;
			}
			if (StorageFile.IsPackagePath(fileName))
			{
				Log.Error("数据存储UnicodeX51路径不支持写操作。");
				return false;
			}
			var isSucceed = true;
			try
			{
				System.IO.File.Delete(fileName);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				isSucceed = false;
			}
			return isSucceed;
		}
		public static System.Boolean DeleteFileAt(System.String directoryName, System.String fileName, System.Boolean isLog = true)
		{
			return StorageFile.DeleteFile(fileName, isLog);
		}
		public static System.Boolean MoveUnsupported(System.String directoryName, System.String fileName, System.Boolean isLog = true)
		{
			Log.NotAvailable(null);
			return false;
		}
		/// <summary>
		/// Returns true without calling DeleteFile when the file is already absent, so the result
		/// means the file no longer exists.
		/// </summary>
		public static System.Boolean DeleteFileIfExists(System.String fileName, System.Boolean isLog = true)
		{
			if (!StorageFile.FileExists(fileName, false))
			{
				return true;
			}
			return StorageFile.DeleteFile(fileName, isLog);
		}
		public static System.Boolean DeleteFileIfExistsAt(System.String directoryName, System.String fileName, System.Boolean isLog = true)
		{
			if (!StorageFile.FileExistsAt(directoryName, fileName, false))
			{
				return true;
			}
			return StorageFile.DeleteFileAt(directoryName, fileName, isLog);
		}
		/// <summary>
		/// Directory.Delete without the recursive flag throws for a non-empty directory, and that
		/// surfaces here as false.
		/// </summary>
		public static System.Boolean DeleteDirectory(System.String directoryName)
		{
			if (System.String.IsNullOrEmpty(directoryName))
			{
				Log.Error("目录名不能为空。");
				return false;
			}
			if (StorageFile.IsPackagePath(directoryName))
			{
				Log.Error("数据存储UnicodeX51路径不支持写操作。");
				return false;
			}
			var isSucceed = true;
			try
			{
				System.IO.Directory.Delete(directoryName);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				isSucceed = false;
			}
			return isSucceed;
		}
		#endregion

		#region 判断
		#region IsPackagePath
		/// <summary>
		/// Classifies a path. Null or empty gives false; a colon as the second character, as in a
		/// drive path like D:\data, gives false; a first character that PathEx treats as rooted
		/// gives false. The two known prefixes give true.
		/// </summary>
		public static System.Boolean IsPackagePath(System.String fileName)
		{
			if (StringUtil.IsNullOrEmpty(fileName))
			{
				Log.InvalidArgument(null);
				return false;
			}
			if (fileName.Length >= 2 && fileName[1] == ':')
			{
				return false;
			}
			if (fileName.Length >= 1 && PathEx.IsPathRooted(fileName[0]))
			{
				return false;
			}
			if (fileName.StartsWith(DeviceProfile.KeyPrefix + StringTable.Text196()))
			{
				return true;
			}
			if (fileName.StartsWith(Macro.CONTENT))
			{
				return true;
			}
			// Any other relative path is logged and still classed as a package path, so callers
			// route it to TitleContainer or refuse writes to it.
			Log.Error("匹配不到合适文件路径：" + DeviceProfile.KeyPrefix + "。");
			return true;
		}
		/// <summary>
		/// Validates that path starts with one of the two package prefixes. With results false, the
		/// path is returned unchanged, which is how FileExists calls it. With results true, a
		/// fixed-length head is removed.
		/// </summary>
		public static System.String StripPackagePrefix(System.String path, System.Boolean results)
		{
			if (StringUtil.IsNullOrEmpty(path))
			{
				Log.InvalidArgument(null);
				return path;
			}
			if ((!path.StartsWith(Macro.CONTENT) && !path.StartsWith(DeviceProfile.KeyPrefix + StringTable.Text196())))
			{
				Log.Error("文件路径格式不正确，在" + DeviceProfile.KeyPrefix + "盘符位置或当前盘符位置均不匹配：" + path);
				return path;
			}
			System.String clippedPath;
			if (results)
			{
				// Only the first character selects the cut. A path starting with 'C' loses 8
				// characters, and any other path loses 7; for example, a 20-character path
				// starting with 'C' keeps 12.
				if (path[0] == 'C')
				{
					clippedPath = path.Substring(8);
				}
				else
				{
					clippedPath = path.Substring(7);
				}
				// 截头去尾
				if (clippedPath.EndsWith(StringTable.Text187(), System.StringComparison.OrdinalIgnoreCase))
				{
					// The last 4 characters are removed only when the remainder ends with
					// StringTable.Text187(), compared without regard to case.
					clippedPath = clippedPath.Substring(0, clippedPath.Length - 4);
				}
			}
			else
			{
				return path;
			}
			return clippedPath;
		}
		#endregion

		#region Exist
		#region FileExists
		/// <summary>
		/// For package paths, existence is tested by actually opening the entry and disposing the
		/// stream at once. Any open failure counts as absent. Local paths use File.Exists.
		/// </summary>
		public static System.Boolean FileExists(System.String fileName, System.Boolean isLog = false)
		{
			if (String.IsNullOrEmpty(fileName))
			{
				Log.Error("文件名不能为空。");
				return false;
			}
			if (StorageFile.IsPackagePath(fileName))
			{
				try
				{
					using (TitleContainer.OpenStream(StorageFile.StripPackagePrefix(fileName, false)))
					{
						return true;
					}
				}
				catch (System.Exception ex)
				{
					if (isLog)
					{
						Log.Error(ex, null);
					}
					return false;
				}
			}
			if (!System.IO.File.Exists(fileName))
			{
				if (isLog)
				{
					Log.Error("文件不存在：" + fileName);
				}
				return false;
			}
			return true;
		}
		public static System.Boolean FileExistsAt(System.String directoryName, System.String fileName, System.Boolean isLog = false)
		{
			return StorageFile.FileExists(fileName, isLog);
		}
		#endregion
		#region DirectoryExists
		/// <summary>
		/// Checks the local file system only. No package-path routing is done here.
		/// </summary>
		public static System.Boolean DirectoryExists(System.String directoryName, System.Boolean isLog = false)
		{
			if (System.String.IsNullOrEmpty(directoryName))
			{
				Log.Error("目录名不能为空。");
				return false;
			}
			if (!System.IO.Directory.Exists(directoryName))
			{
				if (isLog)
				{
					Log.Error("目录不存在：" + directoryName);
				}
				return false;
			}
			return true;
		}
		#endregion
		#endregion
		#endregion

		#region Copy
		/// <summary>
		/// Verifies that the source exists and that the destination is not a package path before
		/// copying. After File.Copy, the destination is checked again, so a copy the file system
		/// does not show counts as failure.
		/// </summary>
		public static System.Boolean CopyFile(System.String sourceFileName, System.String destFileName, System.Boolean overwrite)
		{
			if (!StorageFile.FileExists(sourceFileName, false))
			{
				Log.Error("未能检测到待拷贝的文件：" + sourceFileName);
				return false;
			}
			if (overwrite && StorageFile.FileExists(destFileName, false))
			{
				Log.Error("目标文件已存在：" + destFileName);
				return false;
			}
			if (StorageFile.IsPackagePath(destFileName))
			{
				Log.Error("相对和绝对路径下不能跨互相拷贝。");
				return false;
			}
			try
			{
				System.IO.File.Copy(sourceFileName, destFileName, !overwrite);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
			if (!StorageFile.FileExists(destFileName, false))
			{
				Log.Error("未能检测到已拷贝的文件：" + sourceFileName + "=>" + destFileName);
				return false;
			}
			return true;
		}
		public static System.Boolean CopyFileToDirectory(System.String sourceFileName, System.String destDirectoryName, System.Boolean overwrite)
		{
			if (!StorageFile.FileExists(sourceFileName, false))
			{
				Log.Error("未能检测到待拷贝的文件：" + sourceFileName);
				return false;
			}
			// The destination is built by joining the directory, StringTable.Text196() and the
			// source's file name taken by PathUtil.GetFileName.
			var destFileName = destDirectoryName + StringTable.Text196() + PathUtil.GetFileName(sourceFileName);
			if (overwrite && StorageFile.FileExists(destFileName, false))
			{
				Log.Error("目标文件已存在：" + destFileName);
				return false;
			}
			if (StorageFile.IsPackagePath(destFileName))
			{
				Log.Error("相对和绝对路径下不能跨互相拷贝。");
				return false;
			}
			var isSucceed = true;
			try
			{
				System.IO.File.Copy(sourceFileName, destFileName, !overwrite);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				isSucceed = false;
			}
			if (!isSucceed)
			{
				return false;
			}
			if (!StorageFile.FileExists(destFileName, false))
			{
				Log.Error("未能检测到已拷贝的文件：" + sourceFileName + "=>" + destFileName);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Refuses when the destination already exists or either path is a package path. Success
		/// requires, after the move, that the destination exists and the source is gone.
		/// </summary>
		public static System.Boolean MoveFile(System.String sourceFileName, System.String destFileName)
		{
			if (!StorageFile.FileExists(sourceFileName, false))
			{
				Log.Error("未能检测到待移动的文件：" + sourceFileName);
				return false;
			}
			if (StorageFile.FileExists(destFileName, false))
			{
				Log.Error("目标文件已存在：" + destFileName);
				return false;
			}
			if (StorageFile.IsPackagePath(sourceFileName) || StorageFile.IsPackagePath(destFileName))
			{
				Log.Error("相对和绝对路径下不能跨互相拷贝。");
				return false;
			}
			try
			{
				System.IO.File.Move(sourceFileName, destFileName);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
			if (!StorageFile.FileExists(destFileName, false))
			{
				Log.Error("未能检测到已移动的文件：" + sourceFileName + "=>" + destFileName);
				return false;
			}
			if (StorageFile.FileExists(sourceFileName, false))
			{
				Log.Error("未能成功移动该文件：" + sourceFileName + "=>" + destFileName);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Directory version of MoveFile, with the same pre-checks and the same two-sided check
		/// afterwards.
		/// </summary>
		public static System.Boolean MoveDirectory(System.String sourceDirectoryName, System.String destDirectoryName)
		{
			if (!StorageFile.DirectoryExists(sourceDirectoryName, false))
			{
				Log.Error("未能检测到待移动的文件夹：" + sourceDirectoryName);
				return false;
			}
			if (StorageFile.DirectoryExists(destDirectoryName, false))
			{
				Log.Error("目标文件夹已存在：" + destDirectoryName);
				return false;
			}
			if (StorageFile.IsPackagePath(sourceDirectoryName) || StorageFile.IsPackagePath(destDirectoryName))
			{
				Log.Error("数据存储UnicodeX51路径不支持写操作。");
				return false;
			}
			try
			{
				System.IO.Directory.Move(sourceDirectoryName, destDirectoryName);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
			if (!StorageFile.DirectoryExists(destDirectoryName, false))
			{
				Log.Error("未能检测到已移动的文件夹：" + sourceDirectoryName + "=>" + destDirectoryName);
				return false;
			}
			if (StorageFile.DirectoryExists(sourceDirectoryName, false))
			{
				Log.Error("未能成功移动该文件夹：" + sourceDirectoryName + "=>" + destDirectoryName);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Same steps as MoveDirectory, with empty-name validation first and the destination-exists
		/// check placed before the source check.
		/// </summary>
		public static System.Boolean MoveDirectoryStrict(System.String oldName, System.String newName)
		{
			if (String.IsNullOrEmpty(oldName) || String.IsNullOrEmpty(newName))
			{
				Log.Error("文件和目录名都不能为空。");
				return false;
			}
			if (StorageFile.DirectoryExists(newName, false))
			{
				Log.Error("目标文件夹已存在：" + newName + "。");
				return false;
			}
			if (!StorageFile.DirectoryExists(oldName, false))
			{
				Log.Error("未能检测到待移动的文件夹：" + oldName + "。");
				return false;
			}
			if (StorageFile.IsPackagePath(oldName) || StorageFile.IsPackagePath(newName))
			{
				Log.Error("数据存储UnicodeX51路径不支持写操作。");
				return false;
			}
			try
			{
				System.IO.Directory.Move(oldName, newName);
			}
			catch (System.Exception ex)
			{
				Log.Error(ex, null);
				return false;
			}
			if (!StorageFile.DirectoryExists(newName, false))
			{
				Log.Error("未能检测到已移动的文件夹：" + oldName + "=>" + newName);
			}
			if (StorageFile.DirectoryExists(oldName, false))
			{
				Log.Error("未能成功移动该文件夹：" + oldName + "=>" + newName);
				return false;
			}
			return true;
		}
		#endregion
		#region Clear
		/// <summary>
		/// Runs the name, existence and package-path checks. Even when all of them pass, it logs
		/// NotAvailable and returns false.
		/// </summary>
		public static System.Boolean ClearUnsupported(System.String fileName)
		{
			if (System.String.IsNullOrEmpty(fileName))
			{
				Log.Error("文件名不能为空。");
				return false;
			}
			if (!StorageFile.FileExists(fileName, false))
			{
				Log.Error("文件不存在。");
				return false;
			}
			if (StorageFile.IsPackagePath(fileName))
			{
				Log.Error("数据存储UnicodeX51路径不支持写操作。");
				return false;
			}
			Log.NotAvailable(null);
			return false;
		}
		#endregion

		#region 简化
		/// <summary>
		/// Returns the part of value before the first StringTable.Text34(). When that separator is
		/// missing, value comes back whole. When value starts with the separator,
		/// StringTable.Text29() is returned instead. A null value gives null, and an empty value is
		/// returned unchanged.
		/// </summary>
		public static String GetFirstLine(String value)
		{
			if (value == null)
			{
				Log.InvalidArgument(null);
				return null;
			}
			if (value.Length == 0)
			{
				Log.Error("文件路径值不能为空。");
				return value;
			}
			var realFileNameStantIndex = value.IndexOf(StringTable.Text34());
			if (realFileNameStantIndex < 0)
			{
				Log.Error("文件路径值格式不正确，缺少文件名。");
				return value;
			}
			if (realFileNameStantIndex == 0)
			{
				Log.Error("文件路径值格式不正确，会舍弃整个文件路径。");
				return StringTable.Text29();
			}
			return value.Substring(0, realFileNameStantIndex);
		}
		#endregion

		#endregion

		#endregion

		#endregion
	}
}
