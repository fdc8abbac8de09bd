/*
 * Static helpers that convert strings to numbers, booleans and dates with fallback values,
 * percent-encode text, and cut a substring between markers. The numeric converters screen input
 * with IsNumber before calling Convert.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

class Tools
{
    public static bool IsNumber(string s)
    {
        // Only digits, dots and minus signs pass, in any order: "1.5" and "--1" pass, "+3" and
        // "1e5" do not, and an empty string passes too.
        Regex nonNumberPattern = new Regex("[^0-9.-]");
        return !nonNumberPattern.IsMatch(s);
    }

    public static int Str2Int(string s, int ErrRet)
    {
        if (s == null)
        {
            return ErrRet;
        }
        // Empty text is caught here because IsNumber would let it through.
        if (s.Equals(""))
        {
            return ErrRet;
        }
        int MyInt;
        if (IsNumber(s))
        {
            try
            {
                // Text that passes the screen can still fail, as "1.5" or "--1" do, or overflow;
                // these cases fall back to ErrRet.
                MyInt = Convert.ToInt32(s);
            }
            catch (Exception)
            {
                MyInt = ErrRet;
            }
        }
        else
        {
            return ErrRet;
        }
        return MyInt;
    }

    public static int Str2Int(string s)
    {
        // The default fallback of -1 is what JObject.IntValue returns for bad text.
        return Str2Int(s, -1);
    }

    public static double Str2Double(string s, double ErrRet)
    {
        if (s == null)
        {
            return ErrRet;
        }
        if (s.Equals(""))
        {
            return ErrRet;
        }
        double MyDouble;
        if (IsNumber(s))
        {
            try
            {
                MyDouble = Convert.ToDouble(s);
            }
            catch (Exception)
            {
                MyDouble = ErrRet;
            }
        }
        else
        {
            return ErrRet;
        }
        return MyDouble;

    }

    public static double Str2Double(string s)
    {
        // The default fallback is 0.
        return Str2Double(s, 0);
    }

    public static bool Str2Bool(string StrBool)
    {
        bool MyBool;
        // Case is ignored only for "true"; "1" is the only other true value, and everything else
        // is false.
        if (StrBool.ToLower().Equals("true") || StrBool.Equals("1"))
        {
            MyBool = true;
        }
        else
        {
            MyBool = false;
        }
        return MyBool;
    }

    public static DateTime Str2DateTime(string StrDateTime)
    {
        DateTime MyDateTime = new DateTime(1900, 1, 1);
        try
        {
            // If the text cannot be converted, the preset default date is returned unchanged.
            MyDateTime = Convert.ToDateTime(StrDateTime);
        }
        catch (Exception)
        {
        }
        return MyDateTime;
    }

    public static string UrlEncode(string str)
    {
        StringBuilder sb = new StringBuilder();
        byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str);
        for (int i = 0; i < byStr.Length; i++)
        {
            // Every byte is escaped, even letters, in two lowercase hex digits, so byte 0x0A
            // becomes "%0a".
            sb.Append(@"%" + byStr[i].ToString("x2"));
        }
        return (sb.ToString());
    }

    /// <summary>
    /// Searches in three stages: after the first strAfter, then after the next strBegin, then up to
    /// the next strEnd. For "a=1;b=2;" with "b", "=" and ";", the result is "2". An empty strEnd
    /// returns everything after strBegin, and any marker that is not found yields null.
    /// </summary>
    public static string SubStr(string str, string strAfter, string strBegin, string strEnd)
    {
        if (str == null)
        {
            return null;
        }
        string origStr;
        int posB = str.IndexOf(strAfter);
        if (posB == -1)
        {
            return null;
        }
        origStr = str.Substring(posB + strAfter.Length, str.Length - posB - strAfter.Length);
        posB = origStr.IndexOf(strBegin);
        if (posB == -1)
        {
            return null;
        }
        origStr = origStr.Substring(posB + strBegin.Length, origStr.Length - posB - strBegin.Length);
        if (strEnd == "")
        {
            return origStr;
        }
        int posE = origStr.IndexOf(strEnd);
        if (posE == -1)
        {
            return null;
        }
        origStr = origStr.Substring(0, posE);
        return origStr;
    }
}
