/*
 * Encrypts and decrypts byte arrays, text and serialized objects with AES in counter mode under a
 * 16-byte key held by the instance, and stores the results through StorageFile. Each public
 * Encrypt call draws a fresh 16-byte IV, runs RunCounterMode over the data and puts the IV in
 * front of the ciphertext; Decrypt splits that prefix off and runs the same keystream again,
 * because XOR with the same keystream undoes itself. A key must be set through the constructor or
 * SetKey before any encrypt or decrypt call; until then those calls log an error and return null.
 * The save and load helpers add struct conversion, BinaryHelper object conversion or JSON text on
 * top of this format, and report failures as false, null or default instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Threading.Tasks;

using Newtonsoft.Json;

using App.Sessions;
using Core;
using Resources;

namespace App.Toolkit
{
    /// <summary>
    /// AESManagedKeyEncryption.
    /// </summary>
    public class CryptoStore
	{
		#region Constructors

		//construct AES using the key string as base to build the 128-bit AES key
		public CryptoStore(string encryptionKey, bool doNotUse_ObscureKey)
		{
			// When the flag is set, every ASCII byte of the key is lowered by 2 before use, so
			// "abc" (97, 98, 99) becomes "_`a" (95, 96, 97); byte arithmetic wraps, so a byte of 0
			// or 1 becomes 254 or 255, which ASCII decoding then turns into '?'.
			if (doNotUse_ObscureKey)
			{
				byte[] key = Encoding.ASCII.GetBytes(encryptionKey);//Convert string to ASCII
				for(int i=0; i<key.Length; i++)
				{
					key[i] -= 2;//PreImageData = ImageData + Bit(2)
				}
				string obscureKey = Encoding.ASCII.GetString(key);

				// The bool from SetKey is not checked, so an invalid key leaves the instance
				// without a key and HasKey reports false.
				SetKey(obscureKey);//Use -2 image data as real password for key string				
			}
			else
			{
				SetKey(encryptionKey);
			}
		}

		#endregion
		#region Public Properties

        public const int BlockSize = 16;
		/// <summary>
		/// Only a successful SetKey sets the flag, and nothing in the class clears it again.
		/// </summary>
		public bool HasKey()
		{
			return (m_isReady);
		}

		#endregion

		#region Private Fields
		
		private const int BLOCKSIZE = 16;
		private const int KEYSIZE = 16;
        private const int BUFFER_SIZE = 512;
        /// <summary>
        /// Length of the random IV that Encrypt writes in front of every ciphertext and Decrypt
        /// strips off. The file readers add it to the payload length. It must equal the AES block
        /// size of 16 bytes, because RunCounterMode throws for any other IV length.
        /// </summary>
        private const int CHECKSUM_LENGTH = 16;

		private bool m_isReady = false;
		/// <summary>
		/// Key bytes handed to AES, zero-padded to 16 bytes, which gives AES-128.
		/// </summary>
		private byte[] m_key = new byte[KEYSIZE];
		#endregion

		/// <summary>
		/// Rejects a null key, an empty key or one longer than 16 characters, and logs the reason.
		/// A character above U+00FF makes Convert.ToByte throw, and the exception leaves this
		/// method.
		/// </summary>
		public bool SetKey(string encryptionKey)
		{
			if ((encryptionKey == null) || StringUtil.IsNullOrEmpty(encryptionKey) || (encryptionKey.Length > KEYSIZE))
			{
				Log.ShowError(StringTable.InvalidKey());
				return (false);
			}

			// The buffer is cleared first so that a shorter key set after a longer one keeps no
			// old trailing bytes; "secret" fills bytes 0 to 5 and leaves bytes 6 to 15 at zero.
			for (int i = 0; i < KEYSIZE; i++)
			{
				m_key[i] = 0;
			}
			
			for(int i=0; i<encryptionKey.Length; i++)
			{
				m_key[i] = Convert.ToByte(encryptionKey[i]);
			}
			
			m_isReady = true;
			return (true);
		}
		
		/// <summary>
		/// The result is the 16-byte IV followed by ciphertext of the same length as the input,
		/// since counter mode adds no padding; a 5-byte input yields 21 bytes.
		/// </summary>
		public byte[] Encrypt(byte[] encryptData)
		{
			if(!m_isReady)
			{
				Log.ShowError(StringTable.KeyNotSet());
				return null;
			}

			if((encryptData == null) || (encryptData.Length == 0))
			{
				Log.ShowError(StringTable.EmptyData());
				return null;
			}

			try
			{
                //Get IV
                byte[] iv = new byte[CHECKSUM_LENGTH];
                // A new random IV on each call makes the same plaintext under the same key produce
                // different output, and it keeps the counter blocks of two messages from
                // coinciding.
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(iv);
                }
                

				//Encrypt
				byte[] encryptedData = Encrypt(encryptData, iv);

                //Output
                byte[] output = new byte[CHECKSUM_LENGTH + encryptedData.Length];
                // The IV is copied only after the private Encrypt has run; that works because
                // RunCounterMode advances a clone and leaves this array unchanged.
                Buffer.BlockCopy(iv, 0, output, 0, iv.Length);
                Buffer.BlockCopy(encryptedData, 0, output, CHECKSUM_LENGTH, encryptedData.Length);

                return output;
			}
            catch (Exception exception)
			{
				Log.BuildException(exception, null);
				return (null);
			}
		}
        
		/// <summary>
		/// Expects the layout Encrypt produces. Input shorter than 16 bytes gives a negative array
		/// size, which throws and is caught as a null result. Exactly 16 bytes decrypts to an empty
		/// array. Nothing here detects a wrong key or changed bytes; the result is simply different
		/// bytes of the same length.
		/// </summary>
		public byte[] Decrypt(byte[] decryptData)
		{
			if(!m_isReady)
			{
				Log.ShowError(StringTable.KeyNotSet());
				return null;
			}
			if((decryptData == null) || (decryptData.Length == 0))
			{
				Log.ShowError(StringTable.EmptyData());
				return null;
			}
			
			try
			{
                byte[] iv = new byte[CHECKSUM_LENGTH];
                // The first 16 bytes are the IV; everything after them is ciphertext.
                Buffer.BlockCopy(decryptData, 0, iv, 0, CHECKSUM_LENGTH);
                byte[] inputData = new byte[decryptData.Length - CHECKSUM_LENGTH];
                Buffer.BlockCopy(decryptData, CHECKSUM_LENGTH, inputData, 0, inputData.Length);

				//Decrypt
				return Decrypt(inputData, iv);
			}
            catch (Exception exception)
			{
				Log.BuildException(exception, null);
				return (null);
			}
		}

		public byte[] EncryptTextToBytes(string stringToEncrypt)
		{
			// The string goes through BinaryHelper with the same flag that DecryptToText uses, so
			// the two methods round-trip; an empty conversion result makes Encrypt log and return
			// null.
			byte[] encryptData = BinaryHelper.ToByteArray(stringToEncrypt, true);
			return (Encrypt(encryptData));
		}
		
		public string DecryptToText(byte[] encryptedData)
		{			
			// A null result from Decrypt is passed on as null before any text conversion is
			// attempted.
			byte[] decryptData = Decrypt(encryptedData);
			
			if(decryptData == null)
			{
				return null;
			}
			
			return (BinaryHelper.ToString(decryptData, true));
		}

		/// <summary>
		/// Base64 of IV plus ciphertext, so 5 bytes of text give 21 bytes and 28 Base64 characters.
		/// DecryptFromBase64 has to be called with the same urlEncode choice, because
		/// Base64Scrambler rewrites the string.
		/// </summary>
		public string EncryptToBase64(string stringToEncrypt, bool urlEncode)
		{
			byte[] resultData = Encrypt(BinaryHelper.ToByteArray(stringToEncrypt, true));

			if(resultData == null)
			{
				return null;
			}

			string resultString = Convert.ToBase64String(resultData);
			if(resultString == null)
			{
				Log.ShowError(StringTable.Base64EncodeFailed());
				return null;
			}

			if(urlEncode)
			{
				return Base64Scrambler.UrlEncode(resultString);
			}
			else
			{
				return resultString;
			}
		}
		
		/// <summary>
		/// Malformed Base64 makes Convert.FromBase64String throw a FormatException, which the catch
		/// turns into a logged null.
		/// </summary>
		public string DecryptFromBase64(string base64DataString, bool urlDecode)
		{
			try
			{
				string base64Str;
				if(urlDecode == true)
				{
					base64Str = Base64Scrambler.UrlDecode(base64DataString);
				}
				else
				{
					base64Str = base64DataString;
				}

				byte[] encryptedData = Convert.FromBase64String(base64Str);

				if((encryptedData == null) || (encryptedData.Length == 0))
				{
					Log.ShowError(StringTable.Base64DecodeFailed());
					return null;
				}

				// The decrypted bytes go through the same BinaryHelper text conversion as
				// DecryptToText.
				return (BinaryHelper.ToString(Decrypt(encryptedData), true));
			}
            catch (Exception exception)
			{
				Log.BuildException(exception, null);
				return (null);
			}
		}
	
        /// <summary>
        /// Runs the keystream over an in-memory copy of the input; the result always has the same
        /// length as the input.
        /// </summary>
        private byte[] Encrypt(byte[] inputData, byte[] iv)
        {
            using(MemoryStream inputStream = new MemoryStream(inputData))
            using(MemoryStream outputStream = new MemoryStream())
            {
                RunCounterMode(m_key, iv, inputStream, outputStream, true);
                outputStream.Flush();
                byte[] result = outputStream.ToArray();
                return (result);
            }
        }

		private byte[] Decrypt(byte[] encryptedData, byte[] iv)
		{
			using(MemoryStream encryptedDataStream = new MemoryStream(encryptedData))
			using (MemoryStream decryptedData = new MemoryStream())
			{
				// The counter direction flag has to match the one Encrypt passes, or the keystream
				// blocks would differ and decryption would produce other bytes.
				RunCounterMode(m_key, iv, encryptedDataStream, decryptedData, true);
				decryptedData.Flush();//Clear Remaining Byte Caches
				return decryptedData.ToArray();
			}
		}

		
		#region File Encryption

		//Encrypt File
		public bool SaveBytes(StorageFile outputFile, byte[] outputFileData)
		{
			// Writes IV plus ciphertext to a StorageFile the caller already opened; opening and
			// closing the file stay with the caller.
			if (outputFile == null)
			{
				Log.LogInvalidArgument(null);
				return (false);
			}

			if ((outputFileData == null) || (outputFileData.Length == 0))
			{
				Log.LogInvalidArgument(null);
				return (false);
			}
			
            byte[] finalData = Encrypt(outputFileData);
			if(finalData == null)
			{
				return (false);
			}

			if(!outputFile.WriteBytes(ref finalData, 0, null))
			{
				return (false);
			}
			
			return (true);
		}

		/// <summary>
		/// The file is created before the struct is converted, so each failure after that point
		/// closes and deletes it and no partial file is left behind.
		/// </summary>
		public bool SaveStruct<TStruct>(string outputFile, TStruct outputObj) where TStruct : struct
		{
			if (StringUtil.IsNullOrEmpty(outputFile))
			{
				Log.LogInvalidArgument(null);
				return (false);
			}

			StorageFile newFile = new StorageFile();
			if(!newFile.CreateStream(outputFile, false))
			{
				return (false);
			}

			byte[] objectData = BinaryHelper.ConvertToByteArray(outputObj);
			if(objectData == null)
			{
				newFile.Close();
				StorageFile.DeleteFile(outputFile, true);
				return (false);
			}

            byte[] finalData = Encrypt(objectData);
			if(finalData == null)
			{
				newFile.Close();
				StorageFile.DeleteFile(outputFile, true);
				return (false);
			}

			if (!newFile.WriteBytes(ref finalData, 0, null))
			{
				newFile.Close();
				StorageFile.DeleteFile(outputFile, true);
				return (false);
			}

			newFile.Close();
			return (true);
		}

		/// <summary>
		/// Writes struct length plus 16 bytes to the caller's file, which is exactly what
		/// LoadStructFromHandle reads back for the same struct type.
		/// </summary>
		public bool SaveStructToHandle<TStruct>(StorageFile outputFile, TStruct outputObj) where TStruct : struct
		{
			if (outputFile == null)
			{
				Log.LogInvalidArgument(null);
				return (false);
			}

			byte[] objectData = BinaryHelper.ConvertToByteArray(outputObj);
			if(objectData == null)
			{
				return (false);
			}

            byte[] finalData = Encrypt(objectData);
			if(finalData == null)
			{
				return (false);
			}

			if(!outputFile.WriteBytes(ref finalData, 0, null))
			{
				return (false);
			}
			
			return (true);
		}

		//Encrypt File
		public bool SaveObject<TClassObject>(string outputFile, TClassObject outputObj)
		{
			// The data is encrypted before the file is created, so a conversion or encryption
			// failure creates no file; a failed write closes the file without deleting it.
			if (StringUtil.IsNullOrEmpty(outputFile))
			{
				Log.LogInvalidArgument(null);
				return (false);
			}

			if (outputObj == null)
			{
				Log.LogInvalidArgument(null);
				return (false);
			}

			byte[] objectData = BinaryHelper.ToByteArray<TClassObject>(outputObj);
			if(objectData == null)
			{
				return (false);
			}

			byte[] finalData = Encrypt(objectData);
			if(finalData == null)
			{
				return (false);
			}

			StorageFile newFile = new StorageFile();
			if(!newFile.CreateStream(outputFile, false))
			{
				return (false);
			}

			if(!newFile.WriteBytes(ref finalData, 0, null))
			{
				newFile.Close();
				return (false);
			}

			newFile.Close();
			return (true);
		}

		//Encrypt File
		public bool SaveObjectNamed<TClassObject>(string name, string outputFile, TClassObject outputObj)
		{
			// Checks the path the same way SaveObject does and then hands the call on.
			if (StringUtil.IsNullOrEmpty(outputFile))
			{
				Log.LogInvalidArgument(null);
				return (false);
			}
			return (SaveObject<TClassObject>(outputFile, outputObj));
		}

        //Encrypt File
        public bool SaveObjectToHandle<TClassObject>(StorageFile outputFile, TClassObject outputObj)
        {
            // Same steps as SaveObject, but writes to a file the caller opened and still owns.
            if (outputFile == null)
            {
                Log.LogInvalidArgument(null);
                return (false);
            }

            if (outputObj == null)
            {
                Log.LogInvalidArgument(null);
                return (false);
            }

            byte[] objectData = BinaryHelper.ToByteArray<TClassObject>(outputObj);
            if (objectData == null)
            {
                return (false);
            }

            byte[] finalData = Encrypt(objectData);
            if (finalData == null)
            {
                return (false);
            }

            if (!outputFile.WriteBytes(ref finalData, 0, null))
            {
                return (false);
            }

            return (true);
        }

		//Decrypt File
		public byte[] ReadBytesFromHandle(StorageFile file, int decryptFileDataLength)
		{
			// Asks for the payload length plus the 16-byte IV, matching what SaveBytes wrote; a
			// length of 100 reads 116 bytes and returns 100. A short read gives a shorter result,
			// because the output length is always the bytes read minus 16.
			if (file == null)
			{
				Log.LogInvalidArgument(null);
				return (null);
			}

			if (decryptFileDataLength <= 0)
			{
				Log.LogInvalidArgument(null);
				return (null);
			}
			
			byte[] bReadData = file.ReadBytes(decryptFileDataLength + CHECKSUM_LENGTH);
			if(bReadData == null)
			{
				return (null);
			}
			return Decrypt(bReadData);
		}

		//Decrypt File
		public byte[] ReadBytesFromKey(string inputFile, int decryptFileDataLength)
		{
			// Opens the file by path and closes it again before decrypting, so the handle is not
			// held while the data is decrypted.
			if (StringUtil.IsNullOrEmpty(inputFile))
			{
				Log.LogInvalidArgument(null);
				return (null);
			}

			StorageFile file = new StorageFile();
			if(!file.Open(inputFile, true))
			{
				return (null);
			}

			byte[] bReadData = file.ReadBytes(decryptFileDataLength + CHECKSUM_LENGTH);
			if(bReadData == null)
			{
				file.Close();
				return (null);
			}

			file.Close();
			return Decrypt(bReadData);
		}

        /// <summary>
        /// The byte count comes from BinaryHelper.GetStructLength for the struct type, plus the
        /// 16-byte IV, so the file must hold one record written by SaveStructToHandle or SaveStruct
        /// for the same type.
        /// </summary>
        public bool LoadStructFromHandle<TStruct>(StorageFile inputFile, ref TStruct tResult) where TStruct : struct
        {
            if (inputFile == null)
            {
                Log.LogInvalidArgument(null);
                return (false);
            }

            System.Nullable<int> structLength = BinaryHelper.GetStructLength(tResult);
            if (!structLength.HasValue)
            {
                return (false);
            }

            byte[] bReadData = inputFile.ReadBytes(structLength.Value + CHECKSUM_LENGTH);
            if (bReadData == null)
            {
                return (false);
            }

            byte[] bDecryptData = Decrypt(bReadData);
            if (bDecryptData == null)
            {
                return (false);
            }

            if (!BinaryHelper.ConvertToStruct(bDecryptData, ref tResult))
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// The offset argument is used as the payload length, and 16 is added to it for the read; a
        /// missing or non-positive value returns null, as does any read, decrypt or conversion
        /// failure.
        /// </summary>
        public async Task<Nullable<TStruct>> LoadStructAsync<TStruct>(StorageFile inputFile, Nullable<int> fileOffset) where TStruct : struct
        {
            if (inputFile == null || !fileOffset.HasValue || fileOffset.Value <= 0)
            {
                Log.LogInvalidArgument(null);
                return (default(TStruct?));
            }

            byte[] bReadData = await inputFile.ReadBytesAsync(fileOffset.Value + CHECKSUM_LENGTH);
            if (bReadData == null)
            {
                return (default(TStruct?));
            }

            byte[] bDecryptData = Decrypt(bReadData);
            if (bDecryptData == null)
            {
                return (default(TStruct?));
            }

            return (BinaryHelper.ConvertToStruct<TStruct>(bDecryptData));
        }

		/// <summary>
		/// Path-based form of LoadStructFromHandle: it opens the file, reads one struct record and
		/// closes the file before decrypting and converting.
		/// </summary>
		public bool LoadStruct<TStruct>(string inputFile, ref TStruct tResult) where TStruct : struct
		{
			if (StringUtil.IsNullOrEmpty(inputFile))
			{
				Log.LogInvalidArgument(null);
				return (false);
			}

            System.Nullable<int> structLength = BinaryHelper.GetStructLength(tResult);
			if(!structLength.HasValue)
			{
				return (false);
			}

			StorageFile currentFile = new StorageFile();
			if(!currentFile.Open(inputFile, true))
			{
				return (false);
			}

			byte[] bReadData = currentFile.ReadBytes(structLength.Value + CHECKSUM_LENGTH);
			if(bReadData == null)
			{
				currentFile.Close();
				return (false);
			}
			
			currentFile.Close();
			
			byte[] bDecryptData = Decrypt(bReadData);
			if(bDecryptData == null)
			{
				return (false);
			}

			if(!BinaryHelper.ConvertToStruct(bDecryptData, ref tResult))
			{
				return (false);
			}

			return (true);
		}

		/// <summary>
		/// Each A and B overload only forwards to a named method, and the compiler picks one by its
		/// parameter list. They mix two formats: B(outputFile, value) writes JSON through
		/// SaveSerialized, which the A overloads with out bool read back, while A(name, outputFile,
		/// value) writes BinaryHelper bytes, which B(inputFile) and A(name, inputFile) read back.
		/// </summary>
		public bool A<TStruct>(StorageFile file, ref TStruct result) where TStruct : struct { return LoadStructFromHandle(file, ref result); }
		public bool A<TStruct>(StorageFile file, TStruct value) where TStruct : struct { return SaveStructToHandle(file, value); }
		public TClassObject A<TClassObject>(string inputFile, out bool isSuccess) { return LoadSerialized<TClassObject>(inputFile, out isSuccess); }
		public TClassObject A<TClassObject>(string name, string inputFile, out bool isSuccess) { return LoadSerializedNamed<TClassObject>(name, inputFile, out isSuccess); }
		public TClassObject A<TClassObject>(string name, string inputFile) { return LoadObjectNamed<TClassObject>(name, inputFile); }
		public bool A<TClassObject>(string name, string outputFile, TClassObject value) { return SaveObjectNamed(name, outputFile, value); }
		public TClassObject B<TClassObject>(string inputFile) { return LoadObject<TClassObject>(inputFile); }
		public bool B<TClassObject>(string outputFile, TClassObject value) { return SaveSerialized(outputFile, value); }
		public Task<bool> B<TClassObject>(string name, string outputFile, TClassObject value) { return SaveSerializedNamedAsync(name, outputFile, value); }

		/// <summary>
		/// Reads the whole file, so the record length comes from the file itself rather than from a
		/// type; the file must hold exactly one record from SaveObject or SaveObjectToHandle.
		/// </summary>
		public TClassObject LoadObject<TClassObject>(string inputFile)
		{
			if(StringUtil.IsNullOrEmpty(inputFile))
			{
				Log.LogInvalidArgument(null);
				return (default(TClassObject));
			}

			byte[] bReadData = StorageFile.ReadAllBytesFromFile(inputFile);
			if(bReadData == null)
			{
				return (default(TClassObject));
			}
			
			byte[] bDecryptData = Decrypt(bReadData);
			if(bDecryptData == null)
			{
				return (default(TClassObject));
			}

			return (BinaryHelper.ByteArrayToObject<TClassObject>(bDecryptData));
		}

        /// <summary>
        /// Only the file read is awaited; decryption and object conversion run synchronously after
        /// it.
        /// </summary>
        public async Task<TClassObject> LoadObjectAsync<TClassObject>(string inputFile)
		{
			if(StringUtil.IsNullOrEmpty(inputFile))
			{
				Log.LogInvalidArgument(null);
				return (default(TClassObject));
			}

			byte[] bReadData = await StorageFile.ReadAllBytesFromFileAsync(inputFile);
			if(bReadData == null)
			{
				return (default(TClassObject));
			}
			
			byte[] bDecryptData = Decrypt(bReadData);
			if(bDecryptData == null)
			{
				return (default(TClassObject));
			}

			return (BinaryHelper.ByteArrayToObject<TClassObject>(bDecryptData));
		}

		/// <summary>
		/// Same read, decrypt and convert steps as LoadObject.
		/// </summary>
		public TClassObject LoadObjectNamed<TClassObject>(string name, string inputFile)
		{
			if(StringUtil.IsNullOrEmpty(inputFile))
			{
				Log.LogInvalidArgument(null);
				return (default(TClassObject));
			}

			byte[] bReadData = StorageFile.ReadAllBytesFromFile(inputFile);
			if(bReadData == null)
			{
				return (default(TClassObject));
			}
			
			byte[] bDecryptData = Decrypt(bReadData);
			if(bDecryptData == null)
			{
				return (default(TClassObject));
			}

			return (BinaryHelper.ByteArrayToObject<TClassObject>(bDecryptData));
		}

		/// <summary>
		/// Turns the object into JSON text and encrypts it; an exception from serialization is
		/// logged and gives null.
		/// </summary>
		public byte[] SerializeToBytes<TClassObject>(TClassObject outputObj)
		{
			if (outputObj == null)
			{
				Log.LogInvalidArgument(null);
				return (null);
			}

			try
            {
				string jsonString = StorageFile.JsonText.Serialize2<TClassObject>(outputObj);
				return (EncryptTextToBytes(jsonString));
			}
            catch (Exception exception)
			{
				Log.BuildException(exception, null);
				return (null);
			}
		}

        public TClassObject DeserializeFromBytes<TClassObject>(byte[] inputData, out bool isSuccess)
        {
            // The flag starts false so that every early return reports failure; it is set true
            // just before parsing and reset in the catch if Json.NET throws.
            isSuccess = false;
            if (inputData == null)
            {
                Log.LogInvalidArgument(null);
                return (default(TClassObject));
            }

            string jsonString = DecryptToText(inputData);
            // An empty decrypted text counts as a failure as well as a null one.
            if (StringUtil.IsNullOrEmpty(jsonString))
            {
                return (default(TClassObject));
            }

            try
            {
                isSuccess = true;
                return (JsonConvert.DeserializeObject<TClassObject>(jsonString));
            }
            catch (Exception exception)
            {
                Log.BuildException(exception, null);
				isSuccess = false;
                return default(TClassObject);
            }
        }

        /// <summary>
        /// Writes one JSON record as IV plus ciphertext, replacing the whole file, in the format
        /// LoadSerialized reads back.
        /// </summary>
        public bool SaveSerialized<TClassObject>(string outputFile, TClassObject outputObj)
        {
            if (StringUtil.IsNullOrEmpty(outputFile))
            {
                Log.LogInvalidArgument(null);
                return (false);
            }

            byte[] finalData = SerializeToBytes<TClassObject>(outputObj);
            if (finalData == null)
            {
                return (false);
            }

            if (!StorageFile.WriteAllBytes(outputFile, finalData))
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Serialization and encryption run synchronously before the first await; only the file
        /// write is asynchronous.
        /// </summary>
        public async Task<bool> SaveSerializedAsync<TClassObject>(string outputFile, TClassObject outputObj)
        {
            if (StringUtil.IsNullOrEmpty(outputFile))
            {
                Log.LogInvalidArgument(null);
                return (false);
            }

            byte[] finalData = SerializeToBytes<TClassObject>(outputObj);
            if (finalData == null)
            {
                return (false);
            }

            if (!await StorageFile.WriteAllBytesAsync(outputFile, finalData))
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Checks the path and then hands the call to SaveSerialized.
        /// </summary>
        public bool SaveSerializedNamed<TClassObject>(string name, string outputFile, TClassObject outputObj)
        {
            if (StringUtil.IsNullOrEmpty(outputFile))
            {
                Log.LogInvalidArgument(null);
                return (false);
            }
            return (SaveSerialized<TClassObject>(outputFile, outputObj));
        }

        /// <summary>
        /// Checks the path and then awaits SaveSerializedAsync.
        /// </summary>
        public async Task<bool> SaveSerializedNamedAsync<TClassObject>(string name, string outputFile, TClassObject outputObj)
        {
            if (StringUtil.IsNullOrEmpty(outputFile))
            {
                Log.LogInvalidArgument(null);
                return (false);
            }
            return (await SaveSerializedAsync<TClassObject>(outputFile, outputObj));
        }

        public TClassObject LoadSerialized<TClassObject>(string inputFile, out bool isSuccess)
        {
            // C# requires an out parameter to be assigned before any return, and false here also
            // marks the early exits as failures.
            isSuccess = false;
            if (StringUtil.IsNullOrEmpty(inputFile))
            {
                Log.LogInvalidArgument(null);
                return (default(TClassObject));
            }

            byte[] bReadData = StorageFile.ReadAllBytesFromFile(inputFile);
            if (bReadData == null)
            {
                return (default(TClassObject));
            }

            return (DeserializeFromBytes<TClassObject>(bReadData, out isSuccess));
        }

        /// <summary>
        /// Same steps as LoadSerialized: read the whole file, then decrypt and parse it.
        /// </summary>
        public TClassObject LoadSerializedNamed<TClassObject>(string name, string inputFile, out bool isSuccess)
        {
            isSuccess = false;
            if (StringUtil.IsNullOrEmpty(inputFile))
            {
                Log.LogInvalidArgument(null);
                return (default(TClassObject));
            }

            byte[] bReadData = StorageFile.ReadAllBytesFromFile(inputFile);
            if (bReadData == null)
            {
                return (default(TClassObject));
            }

            return (DeserializeFromBytes<TClassObject>(bReadData, out isSuccess));
        }

        /// <summary>
        /// Returns null when the size can't be read, and true only when the file holds exactly one
        /// IV plus payload; a 100-byte payload needs a 116-byte file.
        /// </summary>
        public Nullable<bool> VerifyLength(string inputFile, uint dataLength)
        {
            Nullable<long> fileSize = StorageFile.GetFileSize(inputFile, true);
            if (!fileSize.HasValue)
            {
                return (null);
            }

            long expectedSize = dataLength + CHECKSUM_LENGTH;
            if (fileSize.Value != expectedSize)
            {
                return (false);
            }

            return (true);
        }

		#endregion

		#region Block Cipher

        /// <summary>
        /// Transforms the buffer in place with BlockCipher, using the ASCII bytes of a key of at
        /// least 8 characters. Only the largest prefix whose length is a multiple of 8 is
        /// processed, so a 21-byte buffer has 16 bytes changed and its last 5 untouched. A buffer
        /// under 8 bytes is left unchanged and still returns true.
        /// </summary>
        public static bool ApplyKeyStream(string key, byte[] data)
        {
            if ((data == null) || (data.Length == 0))
            {
                Log.ShowError(StringTable.EmptyBuffer());
                return (false);
            }

            if ((key == null) || (key.Length < 8))
            {
                Log.ShowError(StringTable.KeyTooShort());
                return (false);
            }

            try
            {
                BlockCipher cipher = new BlockCipher(Encoding.ASCII.GetBytes(key));
                int length = data.Length - (data.Length % 8);
                cipher.Encrypt(data, length);
                return (true);
            }
            catch (Exception exception)
            {
                Log.BuildException(exception, null);
                return (false);
            }
        }

        /// <summary>
        /// Same checks and rounding as ApplyKeyStream, but it calls the cipher's Decrypt instead of
        /// its Encrypt.
        /// </summary>
        public static bool ApplyKeyStreamAlt(string key, byte[] data)
        {
            if ((data == null) || (data.Length == 0))
            {
                Log.ShowError(StringTable.EmptyBuffer());
                return (false);
            }

            if ((key == null) || (key.Length < 8))
            {
                Log.ShowError(StringTable.KeyTooShort());
                return (false);
            }

            try
            {
                BlockCipher cipher = new BlockCipher(Encoding.ASCII.GetBytes(key));
                int length = data.Length - (data.Length % 8);
                cipher.Decrypt(data, length);
                return (true);
            }
            catch (Exception exception)
            {
                Log.BuildException(exception, null);
                return (false);
            }
        }

		#endregion

		#region Counter Mode

        /// <summary>
        /// AES in ECB mode with no padding is used only to encrypt successive counter blocks into
        /// keystream, and each input byte is XORed with the next keystream byte, so the same call
        /// both encrypts and decrypts. The streams are read to their end but are not flushed or
        /// closed; the caller owns them.
        /// </summary>
        public static void RunCounterMode(byte[] key, byte[] iv, Stream inputStream, Stream outputStream, bool littleEndianCounter)
        {
            // ECB with a zero IV encrypts a single counter block as it stands; the IV argument
            // only fills the CreateEncryptor call.
            AesManaged aes = new AesManaged { Mode = CipherMode.ECB, Padding = PaddingMode.None };
            int blockSize = aes.BlockSize / 8;
            if (iv.Length != blockSize)
            {
                throw new ArgumentException(string.Format(StringTable.InvalidIvLength(), iv.Length, blockSize));
            }

            // Cloning keeps the increments off the caller's array; Encrypt copies that array into
            // its output afterwards, and the copy must still be the starting counter for
            // decryption to line up.
            byte[] counter = (byte[])iv.Clone();
            Queue<byte> keyStream = new Queue<byte>();
            byte[] zeroIv = new byte[blockSize];
            ICryptoTransform encryptor = aes.CreateEncryptor(key, zeroIv);

            int inputByte;
            while ((inputByte = inputStream.ReadByte()) != -1)
            {
                // A new keystream block is produced only when the previous 16 bytes are used up;
                // bytes left over from the last block are dropped when the method returns.
                if (keyStream.Count == 0)
                {
                    byte[] keyBlock = new byte[blockSize];
                    encryptor.TransformBlock(counter, 0, counter.Length, keyBlock, 0);

                    //Increment counter
                    if (littleEndianCounter)
                    {
                        // Little-endian increment carries from byte 0 upward, so a counter
                        // starting FF FF 00 becomes 00 00 01; an all-FF counter wraps to all zero.
                        for (int i = 0; i < counter.Length; i++)
                        {
                            if (++counter[i] != 0)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Big-endian increment carries from the last byte downward instead.
                        for (int i = counter.Length - 1; i >= 0; i--)
                        {
                            if (++counter[i] != 0)
                            {
                                break;
                            }
                        }
                    }

                    foreach (byte keyByte in keyBlock)
                    {
                        keyStream.Enqueue(keyByte);
                    }
                }

                // Each keystream byte is used once and in order, which keeps encryption and
                // decryption of equal-length data aligned byte for byte.
                byte mask = keyStream.Dequeue();
                outputStream.WriteByte((byte)((byte)inputByte ^ mask));
            }
        }

		#endregion
	}
}
