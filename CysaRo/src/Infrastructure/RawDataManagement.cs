using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

using log4net;

namespace Obsaro.Infrastructure
{
  /// <summary>
  /// Static helpers that turn device byte buffers into structures and back, flip byte order and log
  /// fields; the constructor is private so no instance can be made.
  /// </summary>
  public sealed class RawDataManagement
  {
    private RawDataManagement()
    {   // no instance constructor - all access via public static methods
    }

    /// <summary>
    /// Creates a raw byte buffer for an object instance.  The object can contain arrays
    /// (use nested structure types, such structures cannot contain an array of structures).  
    /// The object can contain char fields only if no StringBuilder fields exist.
    /// </summary>
    public static byte[] RawSerialize(Object instanceToSerialize)
    {
      // Marshal.SizeOf gives the unmanaged size, which follows the type's layout and marshalling
      // attributes and can differ from the managed size. The instance must be a struct or a class
      // with sequential or explicit layout, otherwise this throws.
      int length = Marshal.SizeOf(instanceToSerialize);
      IntPtr pntr = Marshal.AllocHGlobal(length);
      // The block is newly allocated, so there is no old content to release and fDeleteOld is
      // false.
      Marshal.StructureToPtr(instanceToSerialize, pntr, false);
      byte[] rawData = new byte[length];
      // Bytes are copied out before the unmanaged block is freed below.
      Marshal.Copy(pntr, rawData, 0, length);
      Marshal.FreeHGlobal(pntr);

      return rawData;
    }

    /// <summary>
    /// Creates an instance of an object from a raw byte buffer.  The object can contain arrays
    /// (use nested structure types, such structures cannot contain an array of structures).  
    /// The object can contain char fields only if no string arrays exist.
    /// </summary>
    public static Object RawDeserialize(byte[] rawData, Type typeToCreate)
    {
      int rawsize = Marshal.SizeOf(typeToCreate);
      // Input longer than the type is truncated to rawsize, and shorter input fills only the
      // leading fields. copyLength never exceeds either length.
      int copyLength = rawsize;
      if (rawsize > rawData.Length)
      {
        copyLength = rawData.Length;
      }
      IntPtr buffer = Marshal.AllocHGlobal(rawsize);
      Marshal.Copy(new byte[rawsize], 0, buffer, rawsize);
      Marshal.Copy(rawData, 0, buffer, copyLength);
      // PtrToStructure builds a new object from the buffer, so the buffer can be freed straight
      // after.
      object retobj = Marshal.PtrToStructure(buffer, typeToCreate);
      Marshal.FreeHGlobal(buffer);

      return retobj;
    }

    /// <summary>
    /// Performs endianness flipping on fields of systems data types (possibly arrays).
    /// </summary>
    public static Object EndianFlip(Object instanceToFlip)
    {
      string fieldType;
      // Only top-level fields of the 16, 32 and 64 bit integer types and of 16 bit arrays are
      // flipped. Bytes, nested structures and other types are left as they are.
      FieldInfo[] fields = instanceToFlip.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic);

      // When a struct is passed, instanceToFlip is a box and SetValue writes into that box.
      // Callers must use the returned object, not the variable they boxed.
      for (int i = fields.GetLowerBound(0); i <= fields.GetUpperBound(0); i++)
      {
        fieldType = fields[i].FieldType.FullName;
        if (string.Compare(fieldType, "System.UInt16[]", true, CultureInfo.InvariantCulture) == 0)
        {
          // must handle arrays in a special way for a GetValue/SetValue paradigm
          UInt16[] source = (UInt16[])fields[i].GetValue(instanceToFlip);
          UInt16 val;
          // A null array field throws here. The array is flipped in place, and SetValue stores the
          // same reference back.
          for (int j = source.GetLowerBound(0); j <= source.GetUpperBound(0); j++)
          {
            val = (UInt16)source.GetValue(j);
            // Swaps the two bytes, for example 0x1234 becomes 0x3412.
            val = (UInt16)(((val & 0x00FF) << 8) + ((val & 0xFF00) >> 8));
            source.SetValue(val, j);
          }
          fields[i].SetValue(instanceToFlip, source);
        }
        else if (string.Compare(fieldType, "System.Int16[]", true, CultureInfo.InvariantCulture) == 0)
        {
          // must handle arrays in a special way for a GetValue/SetValue paradigm
          Int16[] source = (Int16[])fields[i].GetValue(instanceToFlip);
          Int16 val;
          for (int j = source.GetLowerBound(0); j <= source.GetUpperBound(0); j++)
          {
            val = (Int16)source.GetValue(j);
            // This relies on the default unchecked cast. For example, -2 (0xFFFE) becomes 0xFEFF,
            // which is -257.
            val = (Int16)(((val & 0x00FF) << 8) + ((val & 0xFF00) >> 8));
            source.SetValue(val, j);
          }
          fields[i].SetValue(instanceToFlip, source);
        }
        else if (string.Compare(fieldType, "System.UInt16", true, CultureInfo.InvariantCulture) == 0)
        {
          UInt16 uI16 = (UInt16)fields[i].GetValue(instanceToFlip);
          uI16 = (UInt16)(((uI16 & 0x00FF) << 8) + ((uI16 & 0xFF00) >> 8));
          fields[i].SetValue(instanceToFlip, uI16);
        }
        else if (string.Compare(fieldType, "System.Int16", true, CultureInfo.InvariantCulture) == 0)
        {
          Int16 sI16 = (Int16)fields[i].GetValue(instanceToFlip);
          sI16 = (Int16)(((sI16 & 0x00FF) << 8) + ((sI16 & 0xFF00) >> 8));
          fields[i].SetValue(instanceToFlip, sI16);
        }
        else if (string.Compare(fieldType, "System.UInt32", true, CultureInfo.InvariantCulture) == 0)
        {
          UInt32 uI32 = (UInt32)fields[i].GetValue(instanceToFlip);
          // For example, 0x12345678 becomes 0x78563412.
          uI32 = ((uI32 & 0x000000FF) << 24) + ((uI32 & 0x0000FF00) << 8) + ((uI32 & 0x00FF0000) >> 8) + ((uI32 & 0xFF000000) >> 24);
          fields[i].SetValue(instanceToFlip, uI32);
        }
        else if (string.Compare(fieldType, "System.Int32", true, CultureInfo.InvariantCulture) == 0)
        {
          Int32 sI32 = (Int32)fields[i].GetValue(instanceToFlip);
          // 0xFF000000 is a uint constant, so that term widens the sum to long. The cast back to
          // Int32 keeps the low 32 bits, which hold the swapped value.
          sI32 = (Int32)(((sI32 & 0x000000FF) << 24) + ((sI32 & 0x0000FF00) << 8) + ((sI32 & 0x00FF0000) >> 8) + ((sI32 & 0xFF000000) >> 24));
          fields[i].SetValue(instanceToFlip, sI32);
        }
        else if (string.Compare(fieldType, "System.UInt64", true, CultureInfo.InvariantCulture) == 0)
        {
          UInt64 uI64 = (UInt64)fields[i].GetValue(instanceToFlip);
          // For example, 0x0102030405060708 becomes 0x0807060504030201.
          uI64 = ((uI64 & 0x00000000000000FF) << 56) + ((uI64 & 0x000000000000FF00) << 40) +
                 ((uI64 & 0x0000000000FF0000) << 24) + ((uI64 & 0x00000000FF000000) << 8) +
                 ((uI64 & 0x000000FF00000000) >> 8)  + ((uI64 & 0x0000FF0000000000) >> 24) +
                 ((uI64 & 0x00FF000000000000) >> 40) + ((uI64 & 0xFF00000000000000) >> 56);
          fields[i].SetValue(instanceToFlip, uI64);
        }
        else if (string.Compare(fieldType, "System.Int64", true, CultureInfo.InvariantCulture) == 0)
        {
          Int64 sI64 = (Int64)fields[i].GetValue(instanceToFlip);
          // The swap is done on UInt64 because the 0xFF00000000000000 mask is a ulong and cannot
          // be combined with a long. Both casts keep the bit pattern.
          UInt64 uI64 = (UInt64)sI64;
          uI64 = ((uI64 & 0x00000000000000FF) << 56) + ((uI64 & 0x000000000000FF00) << 40) +
                 ((uI64 & 0x0000000000FF0000) << 24) + ((uI64 & 0x00000000FF000000) << 8) +
                 ((uI64 & 0x000000FF00000000) >> 8) + ((uI64 & 0x0000FF0000000000) >> 24) +
                 ((uI64 & 0x00FF000000000000) >> 40) + ((uI64 & 0xFF00000000000000) >> 56);
          sI64 = (Int64)uI64;
          fields[i].SetValue(instanceToFlip, sI64);
        }
      }
      return instanceToFlip;
    }
    /// <summary>
    /// This method logs the fieldName/fieldValue pairs of a structure.
    /// </summary>
    public static void LogFields(Object instanceToLog)
    {
      string fieldType;
      string fieldName;
      string fieldValue;

      // Lines go to the RawDataManagement logger at Debug level. Every field is still read and
      // formatted even when Debug is off.
      ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

      FieldInfo[] fields = instanceToLog.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic);

      for (int outerLoopI = fields.GetLowerBound(0); outerLoopI <= fields.GetUpperBound(0); outerLoopI++)
      {
        fieldType = fields[outerLoopI].FieldType.FullName;
        fieldName = fields[outerLoopI].Name;
        // A null field value makes ToString throw, so all reference fields must be set before
        // logging.
        fieldValue = fields[outerLoopI].GetValue(instanceToLog).ToString();
        StringBuilder strBuild = new StringBuilder(512);
        if (string.Compare(fieldType, "System.Int16[]", true, CultureInfo.InvariantCulture) != 0)
        {
          strBuild.AppendFormat(CultureInfo.InvariantCulture, "{0} : {1} = {2}", fieldType, fieldName, fieldValue);
        }
        else if (string.Compare(fieldType, "System.Byte[]", true, CultureInfo.InvariantCulture) != 0)
        {
          strBuild.AppendFormat(CultureInfo.InvariantCulture, "{0} : {1} = {2}", fieldType, fieldName, fieldValue);
        }
        else
        {
          strBuild.AppendFormat(CultureInfo.InvariantCulture, "{0} : {1} = ", fieldType, fieldName);
        }
        // Signed values print as two's complement hex, for example Int16 -1 prints as 0xFFFF.
        if (string.Compare(fieldType, "System.Byte", true, CultureInfo.InvariantCulture) == 0)
        {
          strBuild.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X2}", fields[outerLoopI].GetValue(instanceToLog));
        }
        else if (string.Compare(fieldType, "System.UInt16", true, CultureInfo.InvariantCulture) == 0)
        {
          strBuild.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X4}", fields[outerLoopI].GetValue(instanceToLog));
        }
        else if (string.Compare(fieldType, "System.Int16", true, CultureInfo.InvariantCulture) == 0)
        {
          strBuild.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X4}", fields[outerLoopI].GetValue(instanceToLog));
        }
        else if (string.Compare(fieldType, "System.UInt32", true, CultureInfo.InvariantCulture) == 0)
        {
          strBuild.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X8}", fields[outerLoopI].GetValue(instanceToLog));
        }
        else if (string.Compare(fieldType, "System.Int32", true, CultureInfo.InvariantCulture) == 0)
        {
          strBuild.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X8}", fields[outerLoopI].GetValue(instanceToLog));
        }
        else if (string.Compare(fieldType, "System.UInt64", true, CultureInfo.InvariantCulture) == 0)
        {
          strBuild.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X16}", fields[outerLoopI].GetValue(instanceToLog));
        }
        else if (string.Compare(fieldType, "System.Int64", true, CultureInfo.InvariantCulture) == 0)
        {
          strBuild.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X16}", fields[outerLoopI].GetValue(instanceToLog));
        }
        else if (string.Compare(fieldType, "System.Byte[]", true, CultureInfo.InvariantCulture) == 0)
        {
          Byte[] byteArray = (Byte[])fields[outerLoopI].GetValue(instanceToLog);
          // Prints the bytes as one run of hex digits with no separators, followed by their
          // printable form.
          strBuild.AppendFormat(" 0x");
          foreach (byte currByteVal in byteArray)
          {
            strBuild.AppendFormat(CultureInfo.InvariantCulture, "{0:X2}", currByteVal);
          }
          strBuild.AppendFormat(CultureInfo.InvariantCulture, " {0}", ByteArrayToPrintableString(byteArray));
        }
        log.Debug(strBuild.ToString());
      }
    }

    /// <summary>
    /// Represents a byte array as a string, skipping NULL bytes.
    /// </summary>
    public static string ByteArrayToString(byte[] byteArray)
    {
      // Each non-zero byte becomes the char with the same code. Zero bytes are dropped wherever
      // they occur, so {0x41, 0x00, 0x42} gives "AB".
      StringBuilder strBuilder = new StringBuilder(byteArray.Length);

      foreach (byte byteValue in byteArray)
      {
        if (byteValue != 0)
        {
          strBuilder.Append((char)byteValue);
        }
      }
      return strBuilder.ToString();
    }

    /// <summary>
    /// Represents a string as an ASCII byte array.
    /// </summary>
    public static byte[] StringToByteArray(string stringValue)
    {
      // Null in gives null out. Characters outside ASCII become '?'.
      if (stringValue == null)
        return null;

      return System.Text.Encoding.ASCII.GetBytes(stringValue);
    }

    /// <summary>
    /// Represents a string as a byte array with possibly zero padding at the end to achieve the desired length.
    /// </summary>
    public static byte[] StringCopyToByteArray(string stringValue, int length)
    {
      // The new array starts zeroed, which gives the padding. For example, "AB" with length 4
      // gives 41 42 00 00. A string longer than length makes GetBytes throw.
      byte[] toArray = new byte[length];
      if (stringValue != null)
      {
        System.Text.Encoding.ASCII.GetBytes(stringValue, 0, stringValue.Length, toArray, 0);
      }
      return toArray;
    }

    /// <summary>
    /// Represents a byte array as a printable string.  Skips NULL bytes 
    /// and changes non-alphanumeric values to a '.' character.
    /// </summary>
    public static string ByteArrayToPrintableString(byte[] byteArray)
    {
      string bigString = ByteArrayToString(byteArray);
      // Everything that is not an ASCII letter or digit becomes '.', spaces included.
      string regExPattern = @"[^a-zA-Z\d]";

      return System.Text.RegularExpressions.Regex.Replace(bigString, regExPattern, ".");
    }

    /// <summary>
    /// Returns the value of a field within the passed structure instance.
    /// </summary>
    public static object GetFieldValue(object instance, string fieldName)
    {
      object retObj;

      Type type = instance.GetType();
      // The name match is case-sensitive. An unknown name is logged and then thrown as
      // InvalidOperationException.
      FieldInfo field = type.GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic);

      if (field != null)
      {
        retObj = field.GetValue(instance);
      }
      else
      {
        InvalidOperationException ex = new InvalidOperationException(string.Format(CysaRo.LocalizedStrings.SR.INVALID_FIELD, type.FullName, fieldName));
        LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType).Error(ex.ToString());
        throw ex;
      }

      return retObj;
    }

    /// <summary>
    /// Creates a structure of the target type from a raw byte buffer.  Handles endian flipping since
    /// the structures are designed as endian independent from the ACR.  Logs the extraction results.
    /// </summary>
    public static object ExtractStructure(byte[] rawData, Type typeToCreate)
    {
      // The order matters: deserialize, then flip, then log, so the log shows the flipped values.
      // The flip is always applied, whatever byte order the host uses.
      object eData = EndianFlip(RawDataManagement.RawDeserialize(rawData, typeToCreate));
      LogFields(eData);
      return eData;
    }

    /// <summary>
    /// Serializes a Color object for storage.
    /// </summary>
    public static string SerializeColor(Color color)
    {
      // Stored as decimal "A:R:G:B"; for example, opaque red is "255:255:0:0".
      return string.Format("{0}:{1}:{2}:{3}", color.A, color.R, color.G, color.B);
    }

    /// <summary>
    /// Deserializes a color from a stored string.
    /// </summary>
    public static Color DeserializeColor(string color)
    {
      // A null string, or one that does not have exactly four parts, gives opaque white.
      // byte.Parse throws on non-numeric text or values above 255.
      byte? alpha = 255, red = 255, green = 255, blue = 255;

      if (color != null)
      {
        string[] colorval = color.Split(':');
        if (colorval.Length == 4)
        {
          alpha = byte.Parse(colorval[0]);
          red = byte.Parse(colorval[1]);
          green = byte.Parse(colorval[2]);
          blue = byte.Parse(colorval[3]);
        }
      }

      // Named colours come back as plain ARGB values, so comparing the result with == against
      // Color.Red is false even when the components match.
      return Color.FromArgb(alpha.Value, red.Value, green.Value, blue.Value);
    }
  }   // end of class RawDataManagement
}
