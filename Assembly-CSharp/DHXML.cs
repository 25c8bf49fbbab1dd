/*
 * Reads typed values from XML attributes, from either System.Xml elements or TBXML elements, and
 * decrypts RC2-encrypted files into text. Every typed reader fetches the attribute string and
 * hands it to a single string parser, so both XML sources share the same defaults when text is
 * missing or malformed. Those defaults are false, 0, zero vectors, (1,1) for the shader variant
 * and gray with alpha 0 for colours. Strings come back as null rather than empty.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using UnityEngine;
/// <summary>
/// xml解析
/// </summary>

public class DHXML  {

    /// <summary>
    /// Empty and missing attributes both become null, so callers need only a null check.
    /// </summary>
    public static string GetValueWithString(XmlElement xe, string name)
    {
        string v = xe.GetAttribute(name);
        if (string.IsNullOrEmpty(v))
            v = null;
        return v;
    }

    public static int GetValueWithInt(XmlElement xe, string name)
    {
        return GetValueWithInt(xe.GetAttribute(name));
    }

    public static bool GetValueWithBool(XmlElement xe, string name)
    {
        return GetValueWithBool(xe.GetAttribute(name));
    }

    public static float GetValueWithFloat(XmlElement xe, string name)
    {
        return GetValueWithFloat(xe.GetAttribute(name));
    }

    public static Vector2 GetValueWithVector2(XmlElement xe, string name)
    {
        return GetValueWithVector2(xe.GetAttribute(name));
    }

    public static Vector2 GetValueWithVector2ForShader(XmlElement xe, string name)
    {
        return GetValueWithVector2ForShader(xe.GetAttribute(name));
    }

    public static Vector3 GetValueWithVector3(XmlElement xe, string name)
    {
        return GetValueWithVector3(xe.GetAttribute(name));
    }

    public static Vector4 GetValueWithVector4(XmlElement xe, string name)
    {
        return GetValueWithVector4(xe.GetAttribute(name));
    }

    public static Color GetValueWithColor(XmlElement xe, string name)
    {
        return GetValueWithColor(xe.GetAttribute(name));
    }


    public static int GetValueWithInt(TBXML xml, TBXML.TBXMLElement xe, string name)
    {
        return GetValueWithInt(xml.valueOfAttributeForElement(name, xe));
    }

    public static bool GetValueWithBool(TBXML xml, TBXML.TBXMLElement xe, string name)
    {
        return GetValueWithBool(xml.valueOfAttributeForElement(name, xe));
    }

    public static float GetValueWithFloat(TBXML xml, TBXML.TBXMLElement xe, string name)
    {
        return GetValueWithFloat(xml.valueOfAttributeForElement(name, xe));
    }

    public static Vector2 GetValueWithVector2(TBXML xml, TBXML.TBXMLElement xe, string name)
    {
        return GetValueWithVector2(xml.valueOfAttributeForElement(name, xe));
    }

    public static Vector3 GetValueWithVector3(TBXML xml, TBXML.TBXMLElement xe, string name)
    {
        return GetValueWithVector3(xml.valueOfAttributeForElement(name, xe));
    }

    public static Vector4 GetValueWithVector4(TBXML xml, TBXML.TBXMLElement xe, string name)
    {
        return GetValueWithVector4(xml.valueOfAttributeForElement(name, xe));
    }

    public static Color GetValueWithColor(TBXML xml, TBXML.TBXMLElement xe, string name)
    {
        return GetValueWithColor(xml.valueOfAttributeForElement(name, xe));
    }

    public static string GetValueWithString(TBXML xml, TBXML.TBXMLElement xe, string name)
    {
        string v = xml.valueOfAttributeForElement(name, xe);
        if (string.IsNullOrEmpty(v))
            v = null;
        return v;
    }


    /**********************************************
    * 摘要：字符串解析成其他数据类型
    ***********************************************/
    #region 字符串解析
    public static bool GetValueWithBool(string boolString)
    {
        bool r;
        // Only true or false parse, in any case and with surrounding spaces; anything else,
        // including null, returns false.
        if (!Boolean.TryParse(boolString, out r))
            r = false;

        return r;
    }

    public static int GetValueWithInt(string intString)
    {
        int r;
        // Parses with the current culture. Null, empty, decimals such as 1.5 and values outside
        // the Int32 range all give 0.
        if (!Int32.TryParse(intString, out r))
            r = 0;

        return r;
    }

    public static float GetValueWithFloat(string floatString)
    {
        float r;
        // The invariant culture keeps the dot as the decimal separator. Thousands separators are
        // allowed, so 1,5 alone parses as 15, but vector parts are split on commas first and so
        // never contain one.
        if (!Single.TryParse(floatString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out r))
            r = 0f;

        return r;
    }

    public static Vector2 GetValueWithVector2(string vector2String)
    {
        Vector2 v = Vector2.zero;

        if (!string.IsNullOrEmpty(vector2String))
        {
            // Needs exactly two comma-separated parts; "1,2,3" or "4" leaves the zero vector. A
            // single malformed part becomes 0, so "a,2" gives (0,2).
            string[] _tempString = vector2String.Split(',');
            if (_tempString.Length == 2)
            {
                v.x = GetValueWithFloat(_tempString[0]);
                v.y = GetValueWithFloat(_tempString[1]);
            }
        }
        return v;
    }

    /// <summary>
    /// Shader特殊处理Vector2默认为1,1
    /// </summary>
    public static Vector2 GetValueWithVector2ForShader(string vector2String)
    {
        // Starts from (1,1) instead of zero, so a missing or malformed shader attribute reads as
        // (1,1).
        Vector2 v = Vector2.one;

        if (!string.IsNullOrEmpty(vector2String))
        {
            string[] _tempString = vector2String.Split(',');
            if (_tempString.Length == 2)
            {
                v.x = GetValueWithFloat(_tempString[0]);
                v.y = GetValueWithFloat(_tempString[1]);
            }
        }
        return v;
    }

    public static Vector3 GetValueWithVector3(string vector3String)
    {
        Vector3 v = Vector3.zero;

        if (!string.IsNullOrEmpty(vector3String))
        {
            string[] _tempString = vector3String.Split(',');
            // Any other part count leaves all three components at 0.
            if (_tempString.Length == 3)
            {
                v.x = GetValueWithFloat(_tempString[0]);
                v.y = GetValueWithFloat(_tempString[1]);
                v.z = GetValueWithFloat(_tempString[2]);
            }
        }
        return v;
    }

    public static Vector4 GetValueWithVector4(string vector4String)
    {
        Vector4 v = Vector4.zero;

        if (!string.IsNullOrEmpty(vector4String))
        {
            string[] _tempString = vector4String.Split(',');
            if (_tempString.Length == 4)
            {
                v.x = GetValueWithFloat(_tempString[0]);
                v.y = GetValueWithFloat(_tempString[1]);
                v.z = GetValueWithFloat(_tempString[2]);
                v.w = GetValueWithFloat(_tempString[3]);
            }
        }
        return v;
    }

    public static Color GetValueWithColor(string colorString)
    {
        // The default is gray with alpha 0. Four integer parts on a 0-255 scale are each divided
        // by 255, so "255,128,0,255" gives (1, 0.502, 0, 1); a decimal part such as 0.5 parses as
        // 0.
        Color c = Color.gray;
        c.a = 0f;

        if (!string.IsNullOrEmpty(colorString))
        {
            string[] _tempString = colorString.Split(',');
            if (_tempString.Length == 4)
            {
                c.r = GetValueWithInt(_tempString[0]) / 255f;
                c.g = GetValueWithInt(_tempString[1]) / 255f;
                c.b = GetValueWithInt(_tempString[2]) / 255f;
                c.a = GetValueWithInt(_tempString[3]) / 255f;
            }
        }
        return c;
    }

    /// <summary>
    /// 解析加密文件，读取内容
    /// </summary>
    public static string DecryptRC2(string filePath)
    {
        try
        {
            // Reads the whole file, runs it through an RC2 decryptor built from DHMacro.Key and
            // DHMacro.IV, and decodes the plaintext as UTF-8.
            byte[] encryptedBytes = File.ReadAllBytes(filePath);
            
            RC2CryptoServiceProvider rc2CSP = new RC2CryptoServiceProvider();
            
            MemoryStream memoryStream = new MemoryStream();

            CryptoStream cStream = new CryptoStream(memoryStream,
                rc2CSP.CreateDecryptor(DHMacro.Key, DHMacro.IV),
                CryptoStreamMode.Write);

            cStream.Write(encryptedBytes, 0, encryptedBytes.Length);
            // FlushFinalBlock processes the last block and its padding; without it the decoded
            // text would lack its tail.
            cStream.FlushFinalBlock();
            
            string xmlString = Encoding.UTF8.GetString(memoryStream.ToArray());
            return xmlString;
        }
        catch
        {
            // Any failure, such as a missing file, wrong key or bad padding, returns null instead
            // of throwing, so callers must check for null.
            return null;
        }
    }
    #endregion
}
