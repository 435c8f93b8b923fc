/*
 * Static helpers read typed values from a DataRow column by name and substitute a fixed default
 * (zero, empty string, false, DateTime.MinValue, black, a default Arial font, or null) when the
 * field holds DBNull instead of throwing. Each getter indexes the column once, tests for DBNull,
 * then converts the value, mostly through Convert. The class also converts fonts to and from
 * strings with the Font TypeConverter, which GetFont relies on to read a stored font. It also
 * archives a file by copying it to a time-stamped .bak name and then deleting it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;

namespace VELVETO
{
	public class DataBaseHelper
	{
		#region 取得参数值方法
		/// <summary>
		/// Indexing a column name the row's table lacks throws, as in every getter here, and
		/// Convert.ToChar throws for a string that is not exactly one character long.
		/// </summary>
		public static char GetChar(DataRow drRow,string strName)
		{
			Object Value;
			char CharValue = '\0';

			Value = drRow[strName];
			if(!Convert.IsDBNull(Value))
			{
				CharValue = Convert.ToChar(Value);
			}
			return CharValue;
		}
		
		public static string GetString(DataRow drRow,string strName)
		{
			Object Value;
			string StringValue = "";

			Value = drRow[strName];
			if(!Convert.IsDBNull(Value))
			{
				StringValue = Convert.ToString(Value);
			}
			return StringValue;
		}

		public static int GetInt32(DataRow drRow,string strName)
		{
			Object Value;
			int nIntValue = 0;

			Value = drRow[strName];
			if(!Convert.IsDBNull(Value))
			{
				nIntValue = Convert.ToInt32(Value);
			}
			return nIntValue;
		}

		public static uint GetUInt32(DataRow drRow, string strName)
		{
			Object Value;
			uint uiValue = 0;

			Value = drRow[strName];
			if (!Convert.IsDBNull(Value))
			{
				uiValue = Convert.ToUInt32(Value);
			}
			return uiValue;
		}

		public static long GetInt64(DataRow drRow,string strName)
		{
			Object Value;
			long nLongValue = 0;

			Value = drRow[strName];
			if(!Convert.IsDBNull(Value))
			{
				nLongValue = Convert.ToInt64(Value);
			}
			return nLongValue;
		}
		
		public static double GetDouble(DataRow drRow,string strName)
		{
			Object Value;
			double dblValue = 0;

			Value = drRow[strName];
			if(!Convert.IsDBNull(Value))
			{
				dblValue = Convert.ToDouble(Value);
			}
			return dblValue;
		}
		
		public static decimal GetDecimal(DataRow drRow,string strName)
		{
			Object Value;
			decimal decValue = 0.0M;

			Value = drRow[strName];
			if(!Convert.IsDBNull(Value))
			{
				decValue = Convert.ToDecimal(Value);
			}
			return decValue;
		}

        /// <summary>
        /// Decimal.Round uses banker's rounding, so 2.5 gives 2 and 3.5 gives 4, and the cast to
        /// int throws OverflowException for values outside the Int32 range.
        /// </summary>
        public static int GetDoubleAsInt32(DataRow drRow, string strName)
        {
            Object Value;
            int i = 0;

            Value = drRow[strName];
            if (!Convert.IsDBNull(Value))
            {
                i = (int)Decimal.Round(Convert.ToDecimal(Value));
            }
            return i;
        }
        
		/// <summary>
		/// DateTime.MinValue marks a null field, so callers compare against it to detect a missing
		/// date.
		/// </summary>
		public static DateTime GetDateTime(DataRow drRow,string strName)
		{
			Object Value;
			DateTime DateValue = DateTime.MinValue;

			Value = drRow[strName];
			if(!Convert.IsDBNull(Value))
			{
				DateValue = Convert.ToDateTime(Value);
			}
			return DateValue;
		}

		public static Boolean GetBoolean(DataRow drRow,string strName)
		{
			Object Value;
			Boolean bValue = false;

			Value = drRow[strName];
			if(!Convert.IsDBNull(Value))
			{
				bValue = Convert.ToBoolean(Value);
			}
			return bValue;
		}

		public static int GetBooleanInt(DataRow drRow,string strName)
		{
			if(GetBoolean(drRow,strName))
				return 1;
			else
				return 0;
		}

		/// <summary>
		/// The integer is unpacked as 0xAARRGGBB, so 0xFF102030 gives A=255, R=16, G=32, B=48, and
		/// bits above the low 32 are ignored.
		/// </summary>
		public static System.Drawing.Color GetColor(DataRow drRow, string strName)
		{
			Object Value;
			System.Drawing.Color retColor = System.Drawing.Color.Black;

			Value = drRow[strName];
			if(!Convert.IsDBNull(Value))
			{
				long l = Convert.ToInt64(Value);
				int A,G,R;
				int B = (int)(l & 0xff);
				long i = l >> 8;
				G = (int)(i & 0xff);
				i = i >> 8;
				R = (int)(i & 0xff);
				i = i >> 8;
				// A stored value whose top byte is zero, such as 0x00FF0000, yields a fully
				// transparent color rather than opaque red.
				A = (int)(i & 0xff);
				retColor = System.Drawing.Color.FromArgb(A,R,G,B);
			}
			return retColor;
		}

		public static string Create_Archive_Extension(DateTime FileDate)
		{
			// Gives ".yyMMddHHmmss.bak", with a two-digit year and a 24-hour clock at one-second
			// resolution.
			return "." + FileDate.ToString("yyMMddHHmmss") + ".bak";
		}

		public static void Archive_File(string File_Name)
		{
			// The stamp comes from the last access time, and the original is deleted only after
			// the copy succeeds.
			if (!System.IO.File.Exists(File_Name)) return;
			try {
				DateTime fileDate = System.IO.File.GetLastAccessTime(File_Name);
                string backup_File_Name = File_Name + Create_Archive_Extension(fileDate);
                System.IO.File.Copy(File_Name, backup_File_Name);
                System.IO.File.Delete(File_Name);
            }
            catch { }
        }



        public static string Convert_Font(System.Drawing.Font Fnt)
		{
			TypeConverter Converter = TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
			return Converter.ConvertToString(Fnt);
        }

        public static System.Drawing.Font Convert_Font(string Fnt)
		{
			TypeConverter Converter = TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
			return (System.Drawing.Font)Converter.ConvertFromString(Fnt);
		}
		
		public static System.Drawing.Font GetFont(DataRow drRow,string strName)
		{
			Object Value;
			
            // A new default font is made on every call, and disposed when the field holds a value.
            // The caller owns the returned Font and should dispose it.
            System.Drawing.Font Default_Fnt = new System.Drawing.Font("Arial", (float)9.25, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);

            System.Drawing.Font FntValue = Default_Fnt;

			Value = drRow[strName];
			if(!Convert.IsDBNull(Value))
            {
                Default_Fnt.Dispose();
                // The stored text must be in the format Convert_Font(Font) produces, because it is
                // parsed back with the same converter.
                FntValue = Convert_Font(Convert.ToString(Value));
			}
			return FntValue;
		}

        public static byte[] GetByteArray(DataRow drRow, string strName)
        {
            Object Value;
            Value = drRow[strName];
            if (!Convert.IsDBNull(Value))
            {
                // The value is cast directly, not converted, so a non-byte[] value throws
                // InvalidCastException. Unlike the other getters, a null field yields null.
                return (byte[])Value;
            }
            return null;
        }

        #endregion
	}
}
