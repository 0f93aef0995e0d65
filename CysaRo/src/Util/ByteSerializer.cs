/*
 * Writes and reads a fixed-layout binary format on one Stream: integers, floats, booleans, enums,
 * raw and nibble-packed bytes, single-byte-per-char strings and IByteSerializable objects, in the
 * byte order chosen at construction. All integer widths go through one private writer and one
 * private reader that emit or assemble a given number of bytes, while floats and doubles go
 * through BitConverter with optional reversal. The object-typed ByteSerialize checks the runtime
 * type and recurses into collections and IByteSerializable objects, which call back into this same
 * serializer. Writes and named reads log debug lines prefixed ">" or "<", indented by
 * Indent/Outdent around nested values. Once everything is read, DeserializeDone checks that the
 * stream was fully consumed.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using log4net;

namespace Obsaro.Util
{
	public class ByteSerializer
	{
		/// <summary>
		/// bHighByteFirst selects big-endian order for numerics, floats and nibble packing;
		/// cStringPad is the fill character that PadString uses.
		/// </summary>
		public ByteSerializer(Stream oStream, bool bHighByteFirst, char cStringPad) 
		{
			m_oStream = oStream;
			m_bHighByteFirst = bHighByteFirst;
			m_cStringPad = cStringPad;
		}

		/// <summary>
		/// Defaults to low byte first and space padding.
		/// </summary>
		public ByteSerializer(Stream oStream) : this(oStream, false, (char) ' ') {}

		public ByteSerializer(Stream oStream, bool bHighByteFirst) : this(oStream, bHighByteFirst, (char) ' ') {}

		public Stream Stream
		{
			get { return m_oStream; }
		}

		public void Indent()
		{
			// Pre-increment makes the first level two spaces, the second four, and so on; Outdent
			// rebuilds the prefix the same way.
			m_sIndent = new string((char) ' ', 2 * ++m_iIndent);
		}

		public void Outdent()
		{
			m_sIndent = new string((char) ' ', 2 * --m_iIndent);
		}

		private Stream m_oStream;
		private bool m_bHighByteFirst;
		private char m_cStringPad;
		private string m_sIndent = string.Empty;
		private int m_iIndent;
		/// <summary>
		/// Scratch buffer for float and double reads; 8 bytes holds a double, and each read
		/// overwrites it.
		/// </summary>
		private byte[] m_abBuffer = new byte[8];

		public void Newline()
		{
			LogManager.GetLogger("Obsaro.Util.ByteSerializer").Debug(string.Empty);
		}

		public void LogSerialize(string sFormat, params object[] aoArgs)
		{   
			ILog oLogger=LogManager.GetLogger("Obsaro.Util.ByteSerializer");
			// Skips the string concatenation when debug logging is off.
			if (oLogger.IsDebugEnabled)
			{
					oLogger.DebugFormat(">" + m_sIndent + sFormat, aoArgs);
			}
		}

		public void ByteSerialize(string sName, string s)
		{
			LogSerialize("{0}: {1}", sName, s);
			// Each char is cut to its low 8 bits, and no length or terminator is written, so
			// fixed-width fields need PadString first; for example U+00E9 is written as 0xE9.
			foreach (char c in s)
			{
				m_oStream.WriteByte((byte) c);
			}
		}

		public void ByteSerialize(string sName, long i)
		{
			ByteSerializeNumeric(sName, i, 8);
		}

		public void ByteSerialize(string sName, ulong i)
		{
			ByteSerializeNumeric(sName, (long) i, 8);
		}

		public void ByteSerialize(string sName, short i)
		{
			ByteSerializeNumeric(sName, i, 2);
		}

		public void ByteSerialize(string sName, ushort i)
		{
			ByteSerializeNumeric(sName, i, 2);
		}

		public void ByteSerialize(string sName, int i)
		{
			ByteSerializeNumeric(sName, i, 4);
		}

		public void ByteSerialize(string sName, uint i)
		{
			ByteSerializeNumeric(sName, i, 4);
		}

		public void ByteSerialize(string sName, double d)
		{
			LogSerialize("{0}: {1}", sName, d);
			ByteSerializeReal(sName, BitConverter.GetBytes(d));
		}

		public void ByteSerialize(string sName, float f)
		{
			LogSerialize("{0}: {1}", sName, f);
			ByteSerializeReal(sName, BitConverter.GetBytes(f));
		}

		public void ByteSerialize(string sName, bool b)
		{
			// A bool takes two bytes holding 0 or 1, matching the two bytes ByteDeserializeBool
			// reads; the null name suppresses the numeric log line so only the bool line appears.
			ByteSerializeNumeric(null, b ? 1 : 0, 2);
			LogSerialize("{0}: {1}", sName, b);
		}

		public void ByteSerialize(string sName, byte bData)
		{
			LogSerialize("{0}: {1:X2}", sName, bData);
			m_oStream.WriteByte(bData);
		}

		public void ByteSerialize(string sName, byte[] abData)
		{
			LogSerialize("{0}[{1}] {2:X2}", sName, abData.Length, abData);
			m_oStream.Write(abData, 0, abData.Length);
		}

		/// <summary>
		/// Writes the iBytes low-order bytes of l and drops any higher bytes; for example 0x1234
		/// with 2 bytes is written 12 34 big-endian or 34 12 little-endian, and -1 with 2 bytes is
		/// FF FF.
		/// </summary>
		private void ByteSerializeNumeric(string sName, long l, int iBytes)
		{
			if (sName != null)
			{
				LogSerialize("{0}: {1} (length {2})", sName, l, iBytes);
			}
			if (m_bHighByteFirst)
			{
				// The post-decrement makes the first shift 8*(iBytes-1), so the most significant
				// kept byte comes first.
				while (iBytes-- > 0)
				{
					m_oStream.WriteByte((byte) ((l >> (8 * iBytes)) & 0xff));
				}
			}
			else
			{
				while (iBytes-- > 0)
				{
					m_oStream.WriteByte((byte) (l & 0xff));
					l >>= 8;
				}
			}
		}

		private void ByteSerializeReal(string sName, byte[] abData)
		{
			if (m_bHighByteFirst)
			{
				// BitConverter returns bytes in machine order; they are reversed in place when
				// high-byte-first is set, the same step the float and double readers take.
				Array.Reverse(abData);
			}
			m_oStream.Write(abData, 0, abData.Length);
		}

		public void ByteSerializeAllNamed(params object[] aoObjects)
		{
			// Arguments alternate name, value, name, value.
			if (aoObjects.Length % 2 != 0) 
			{
				throw new Exception("Odd number of arguments to ByteSerializeAllNamed");
			}
			for (int i = 0; i < aoObjects.Length / 2; i++)
			{
				// The element's static type is object, so this always reaches the object overload,
				// which picks the real encoding from the runtime type.
				ByteSerialize((string) aoObjects[2*i], aoObjects[2*i + 1]);
			}
		}

		public void ByteSerialize(string sName, object o)
		{
			// Check order matters: IByteSerializable wins, so a serializable collection writes
			// itself, and byte[] is caught before ICollection so it is written as one block with
			// one log line instead of element by element.
			if (o is IByteSerializable)
			{
				LogSerialize("{0}: {1}", sName, o.GetType().Name);
				Indent();
				((IByteSerializable) o).ByteSerialize(this);
				Outdent();
			}
			else if (o is byte[])
			{
				ByteSerialize(sName, (byte[]) o);
			}
			else if (o is ICollection) 
			{
				// No count is written; a reader needs the length from elsewhere, and elements are
				// logged as "name[0]", "name[1]" and so on.
				int i = 0;
				Indent();
				foreach (object item in (ICollection) o)
				{
					ByteSerialize(string.Format("{0}[{1}]", sName, i++), item);
				}
				Outdent();
			}
			else if (o is byte)
			{
				ByteSerialize(sName, (byte) o);
			}
			else if (o is string) 
			{
				ByteSerialize(sName, (string) o);
			}
			else if (o is int)
			{
				ByteSerialize(sName, (int) o);
			}
			else if (o is uint)
			{
				ByteSerialize(sName, (uint) o);
			}
			else if (o is short)
			{
				ByteSerialize(sName, (short) o);
			}
			else if (o is ushort)
			{
				ByteSerialize(sName, (ushort) o);
			}
			else if (o is long)
			{
				ByteSerialize(sName, (long) o);
			}
			else if (o is ulong)
			{
				ByteSerialize(sName, (ulong) o);
			}
			else if (o is bool)
			{
				ByteSerialize(sName, (bool) o);
			}
			else if (o is double)
			{
				ByteSerialize(sName, (double) o);
			}
			else if (o is float)
			{
				ByteSerialize(sName, (float) o);
			}
			else if (o is Enum)
			{
				// Every enum is written as a 2-byte short, the width ByteDeserializeShortEnum
				// reads back.
				short val = (short) Convert.ToInt64(o);
				ByteSerialize(null, val);
				Type type = o.GetType();
				LogSerialize("{0} ({1}): {2} ({3})", sName, type.Name, Enum.GetName(type, o), val);
			}
			else
			{
				// A null o also reaches this branch, because every type test fails on null, and
				// o.GetType() then throws NullReferenceException.
				throw new ArgumentException("Unknown type: " + o.GetType());
			}
		}

		/// <summary>
		/// Null becomes empty, longer strings are cut and shorter ones are right-padded; with
		/// length 4 and space padding, "ab" gives "ab  " and "abcdef" gives "abcd".
		/// </summary>
		public string PadString(string s, int iLength)
		{
			if (s == null)
			{
				s = string.Empty;
			}
			if (s.Length > iLength) {
				return s.Substring(0, iLength);
			} 
			return s.PadRight(iLength, m_cStringPad);
		}

		public string[] PadStringArray(ICollection oList, int iLength)
		{
			string[] aoArray = new string[oList.Count];
			int i = 0;
			// Each element is cast to string, so a non-string element throws InvalidCastException.
			foreach (string s in oList)
			{
				aoArray[i++] = PadString(s, iLength);
			}
			return aoArray;
		}

		/// <summary>
		/// Returns an array of exactly iLength entries, with the items first and null in the rest;
		/// a longer list throws.
		/// </summary>
		public object[] PadList(IList oList, int iLength)
		{
			if (oList.Count > iLength)
			{
				throw new ArgumentException("List too long");
			}
            object[] aoArray = new object[iLength];
			int i = 0;
			for (; i < oList.Count; i++)
			{
				aoArray[i] = oList[i];
			}
			for (; i < iLength; i++)
			{
				aoArray[i] = null;
			}
			return aoArray;
		}

		/// <summary>
		/// Keeps the low 4 bits of each input and packs two per byte, with zero filling an odd
		/// tail; {1,2,3} gives {0x12,0x30} high-first and {0x21,0x03} low-first.
		/// </summary>
		public byte[] PackNibbles(byte[] abNibbles)
		{
			int i = abNibbles.Length;
			byte[] abData = new byte[(i + 1) / 2];
			for (int j = 0; j < i; j += 2)
			{
				byte bFirst = (byte) (abNibbles[j] & 0x0f);
				byte bSecond = (byte) (j + 1 < i ? abNibbles[j + 1] & 0x0f : 0);
				byte bCombined;
				if (m_bHighByteFirst)
				{
					bCombined = (byte) ((bFirst << 4) | bSecond);
				}
				else
				{
					bCombined = (byte) ((bSecond << 4) | bFirst);
				}
				abData[j / 2] = bCombined;
			}
			return abData;
		}

		public void LogDeserialize(string sFormat, params object[] aoArgs)
		{   
			ILog oLogger=LogManager.GetLogger("Obsaro.Util.ByteSerializer");
			if (oLogger.IsDebugEnabled)
			{
					oLogger.DebugFormat("<" + m_sIndent + sFormat, aoArgs);
			}
		}

		public byte ByteDeserializeByte(string sName)
		{
			byte b = (byte) m_oStream.ReadByte();
			if (sName != null)
			{
				LogDeserialize("{0}: {1:X2}", sName, b);
			}
			return b;
		}

		/// <summary>
		/// Always consumes exactly iBytes bytes, drops zero bytes wherever they occur and trims
		/// trailing whitespace, so space padding from PadString is removed.
		/// </summary>
		public string ByteDeserializeString(string sName, int iBytes)
		{
			StringBuilder sb = new StringBuilder();
			while (iBytes-- > 0)
			{
				int i = m_oStream.ReadByte();
				if (i != 0) 
				{
					sb.Append((char) i);
				}
			}

			string s = sb.ToString().TrimEnd();
			if (sName != null)
			{
				LogDeserialize("{0}: {1}", sName, s);
			}
			return s;
		}

		//Sometimes we don't know the length of the String ahead of time, so we need to deserialize
		//until we hit a NULL terminate char or we reach the bytes size, and reset the stream position
		public string ByteDeserializeNullTerminatedString(string sName, int iBytes)
		{
			StringBuilder sb = new StringBuilder();
			// The end position is computed before reading so the stream lands just past the field
			// whether or not a terminator came early; setting Position requires a seekable stream.
			long liStreamPosn = m_oStream.Position + iBytes;

			while (iBytes-- > 0)
			{
				int i = m_oStream.ReadByte();
				if (i == 0) 
				{
					break;
				}
				else
				{
					sb.Append((char) i);
				}
			}

			m_oStream.Position = liStreamPosn;
			string s = sb.ToString().TrimEnd();
			if (sName != null)
			{
				LogDeserialize("{0}: {1}", sName, s);
			}
			return s;
		}

		public string ByteDeserializeString(string sName)
		{
			// The one-byte length prefix limits this form to 0–255 characters.
			int iBytes = m_oStream.ReadByte();
			return ByteDeserializeString(sName, iBytes);
		}

		public byte[] ByteDeserializeByteArray(string sName, int iLength)
		{
			byte[] arr = new byte[iLength];
			Indent();
			for (int i = 0; i < iLength; i++)
			{
				// The element name is only built when sName is non-null, so a null name suppresses
				// all per-element logging.
				arr[i] = ByteDeserializeByte(sName == null ? null : string.Format("{0}[{1}]", sName, i));
			}
			Outdent();
			return arr;
		}

		public short[] ByteDeserializeShortArray(string sName, int iLength)
		{
			short[] arr = new short[iLength];
			Indent();
			for (int i = 0; i < iLength; i++)
			{
				arr[i] = ByteDeserializeShort(sName == null ? null : string.Format("{0}[{1}]", sName, i));
			}
			Outdent();
			return arr;
		}

		public short[] ByteDeserializeShortArray(string sName)
		{
			// The count is a 2-byte short read before the elements; a negative count makes the
			// array allocation throw OverflowException.
			int iLength = ByteDeserializeShort(string.Format("{0} length", sName));
			return ByteDeserializeShortArray(sName, iLength);
		}

		public ushort[] ByteDeserializeUshortArray(string sName, int iLength)
		{
			ushort[] arr = new ushort[iLength];
			Indent();
			for (int i = 0; i < iLength; i++)
			{
				arr[i] = ByteDeserializeUshort(sName == null ? null : string.Format("{0}[{1}]", sName, i));
			}
			Outdent();
			return arr;
		}

		public int[] ByteDeserializeIntArray(string sName, int iLength)
		{
			int[] arr = new int[iLength];
			Indent();
			for (int i = 0; i < iLength; i++)
			{
				arr[i] = ByteDeserializeInt(sName == null ? null : string.Format("{0}[{1}]", sName, i));
			}
			Outdent();
			return arr;
		}
		public int[] ByteDeserializeIntArray(string sName)
		{
			int iLength = ByteDeserializeShort(string.Format("{0} length", sName));
			return ByteDeserializeIntArray(sName, iLength);
		}

		public uint[] ByteDeserializeUintArray(string sName, int iLength)
		{
			uint[] arr = new uint[iLength];
			Indent();
			for (int i = 0; i < iLength; i++)
			{
				arr[i] = ByteDeserializeUint(sName == null ? null : string.Format("{0}[{1}]", sName, i));
			}
			Outdent();
			return arr;
		}

		public long[] ByteDeserializeLongArray(string sName, int iLength)
		{
			long[] arr = new long[iLength];
			Indent();
			for (int i = 0; i < iLength; i++)
			{
				arr[i] = ByteDeserializeLong(sName == null ? null : string.Format("{0}[{1}]", sName, i));
			}
			Outdent();
			return arr;
		}
		public long[] ByteDeserializeLongArray(string sName)
		{
			int iLength = ByteDeserializeShort(string.Format("{0} length", sName));
			return ByteDeserializeLongArray(sName, iLength);
		}

		public float[] ByteDeserializeFloatArray(string sName, int iLength)
		{
			float[] arr = new float[iLength];
			Indent();
			for (int i = 0; i < iLength; i++)
			{
				arr[i] = ByteDeserializeFloat(sName == null ? null : string.Format("{0}[{1}]", sName, i));
			}
			Outdent();
			return arr;
		}

		public short ByteDeserializeShort(string sName)
		{
			short sh = (short) ByteDeserializeNumeric(2);
			if (sName != null)
			{
				LogDeserialize("{0}: {1} (short)", sName, sh);
			}
			return sh;
		}

		public ushort ByteDeserializeUshort(string sName)
		{
			ushort uir = (ushort) ByteDeserializeNumeric(2);
			if (sName != null)
			{
				LogDeserialize("{0}: {1} (ushort)", sName, uir);
			}
			return uir;
		}

		public int ByteDeserializeInt(string sName)
		{
			int i = (int) ByteDeserializeNumeric(4);
			if (sName != null)
			{
				LogDeserialize("{0}: {1} (int)", sName, i);
			}
			return i;
		}

		public uint ByteDeserializeUint(string sName)
		{
			uint u = (uint) ByteDeserializeNumeric(4);
			if (sName != null)
			{
				LogDeserialize("{0}: {1} (uint)", sName, u);
			}
			return u;
		}

		public long ByteDeserializeLong(string sName)
		{
			long l = ByteDeserializeNumeric(8);
			if (sName != null)
			{
				LogDeserialize("{0}: {1} (long)", sName, l);
			}
			return l;
		}

		public ulong ByteDeserializeUlong(string sName)
		{
			ulong ul = (ulong) ByteDeserializeNumeric(8);
			if (sName != null)
			{
				LogDeserialize("{0}: {1} (ulong)", sName, ul);
			}
			return ul;
		}

		public double ByteDeserializeDouble(string sName)
		{
			// Reads into the shared buffer and reverses it for big-endian input before
			// BitConverter decodes it in machine order.
			m_oStream.Read(m_abBuffer, 0, 8);
			if (m_bHighByteFirst)
			{
				Array.Reverse(m_abBuffer, 0, 8);
			}
			double d = BitConverter.ToDouble(m_abBuffer, 0);
			if (sName != null)
			{
				LogDeserialize("{0}: {1}", sName, d);
			}
			return d;
		}

		public float ByteDeserializeFloat(string sName)
		{
			m_oStream.Read(m_abBuffer, 0, 4);
			if (m_bHighByteFirst)
			{
				Array.Reverse(m_abBuffer, 0, 4);
			}
			float f = BitConverter.ToSingle(m_abBuffer, 0);
			if (sName != null)
			{
				LogDeserialize("{0}: {1}", sName, f);
			}
			return f;
		}

        public bool ByteDeserializeBool(string sName)
		{
			// Two bytes, and any non-zero value is true; ByteDeserializeWideBool is the same with
			// four bytes.
			bool b = ByteDeserializeNumeric(2) != 0;
			if (sName != null)
			{
				LogDeserialize("{0}: {1}", sName, b);
			}
            return b;
		}

        public bool ByteDeserializeWideBool(string sName)
        {
            bool b = ByteDeserializeNumeric(4) != 0;
            if (sName != null)
            {
                LogDeserialize("{0}: {1}", sName, b);
            }
            return b;
        }

		/// <summary>
		/// Builds an unsigned value without sign extension, and callers restore the sign with their
		/// cast; big-endian FF FE gives 65534, which (short) turns into -2, and little-endian 34 12
		/// gives 0x1234.
		/// </summary>
		private long ByteDeserializeNumeric(int iBytes)
		{
			long l = 0;
			int i = iBytes;
			if (m_bHighByteFirst)
			{
				while (i-- > 0)
				{
					l <<= 8;
					l += m_oStream.ReadByte();
				}
			} 
			else
			{
				int iShift = 0;
				while (i-- > 0)
				{
					long m = m_oStream.ReadByte();
					l += (m << iShift);
					iShift += 8;
				}
			}	
			return l;
		}

		public E ByteDeserializeShortEnum<E>(string sName)
		{
			Type type = typeof(E);
			// Reads the same 2-byte width that the object writer uses for enums; the null name
			// suppresses the inner short log line so only the enum line is written.
			short val = ByteDeserializeShort(null);
			if (sName != null)
			{
				LogDeserialize("{0} ({1}): {2} ({3})", sName, type.Name, Enum.GetName(type, val), val);
			}
			return (E) Enum.ToObject(type, val);
		}

		public E ByteDeserializeIntEnum<E>(string sName)
		{
			Type type = typeof(E);
			int val = ByteDeserializeInt(null);
			if (sName != null)
			{
				LogDeserialize("{0} ({1}): {2} ({3})", sName, type.Name, Enum.GetName(type, val), val);
			}
			return (E) Enum.ToObject(type, val);
		}

		public E ByteDeserializeObject<E>(string sName) where E : IByteSerializable, new()
		{
			// The new() constraint lets an empty instance be created and then fill itself by
			// reading back through this serializer, indented one level.
			E iObj = new E();
			if (sName != null)
			{
				LogDeserialize("{0}: {1}", sName, iObj.GetType().Name);
			}
			Indent();
			iObj.ByteDeserialize(this);
			Outdent();
			return iObj;
		}

		public E[] ByteDeserializeArray<E>(string sName, int iLength) where E : IByteSerializable, new()
		{
			E[] aoArray = new E[iLength];
			Indent();
			for (int i = 0; i < iLength; i++)
			{
				aoArray[i] = ByteDeserializeObject<E>(sName == null ? null : string.Format("{0}[{1}]", sName, i));
			}
			Outdent();
			return aoArray;
		}

		public E[] ByteDeserializeArray<E>(string sName) where E : IByteSerializable, new()
		{
			// The element count is a 2-byte short prefix.
			int iLength = ByteDeserializeShort(string.Format("{0} length", sName));
			return ByteDeserializeArray<E>(sName, iLength);
		}

		public byte[] ByteDeserializeNibbles(string sName, int iLength)
		{
			// iLength nibbles occupy (iLength+1)/2 bytes, for example 3 nibbles in 2 bytes, and
			// the unused nibble of the last byte is ignored; this is the inverse of PackNibbles in
			// the same byte order.
			int i = (iLength + 1) / 2;
			byte[] packedNibbles = ByteDeserializeByteArray(sName, i);
			byte[] value = new byte[iLength];
			for (int j = 0; j < i; j++)
			{				
				byte bFirst = (byte) ((packedNibbles[j] >> 4) & 0x0f);
				byte bSecond = (byte) (packedNibbles[j] & 0x0f);
				value[2 * j] = m_bHighByteFirst ? bFirst : bSecond;
				if (2 * j + 1 < iLength)
				{
					value[2 * j + 1] = m_bHighByteFirst ? bSecond : bFirst;
				}
			}
			return value;
		}

		public void DeserializeDone()
		{
			// Must be called after all reads, and needs a stream that supports Position and
			// Length.
			if (m_oStream.Position != m_oStream.Length)
			{
				throw new Exception("Unread bytes in deserialized stream.");
			}
		}
	}
}
