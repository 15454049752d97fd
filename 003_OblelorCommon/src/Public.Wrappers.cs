/*
 * Static adapter methods on the partial class Public, each marked NoInlining so the JIT keeps it
 * as its own call rather than folding it into the caller. Most take their arguments as object,
 * cast them to the expected string, regex, encoding, crypto, stream, GDI+ image or ASP.NET type,
 * and make a single framework call or call into another member of Public or a site helper. No
 * method keeps state or catches exceptions, so a wrong argument type raises InvalidCastException
 * and other failures reach the caller unchanged. Some of them only work in a set order, such as
 * Key and IV before a transform, flushing before reading the buffer, and disposing an image before
 * deleting its file.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Oblelor.Common.Config;

namespace Oblelor.Common
{
    public sealed partial class Public
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object left, object right)
        {
            // The string == operator compares by value and handles null, so null equals null
            // without throwing; a non-string argument fails the cast first.
            return (string)left == (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding()
        {
            // Encoding.Unicode is UTF-16 little-endian, two or more bytes per character.
            return Encoding.Unicode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodingGetString(object encoding, object bytes)
        {
            // Decodes with whichever instance the getters here supply; with Unicode, the bytes
            // 0x41 0x00 decode to "A".
            return ((Encoding)encoding).GetString((byte[])bytes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAsciiEncoding()
        {
            return Encoding.ASCII;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Base64ToBytes(object text)
        {
            // Throws FormatException on text that is not valid Base64; "QQ==" yields the single
            // byte 0x41.
            return Convert.FromBase64String((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StringToInt32(object text)
        {
            // Convert.ToInt32 turns a null string into 0 and throws FormatException on non-numeric
            // text, unlike ParseInt below, which throws on null.
            return Convert.ToInt32((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeStringHelper(object value, int count)
        {
            // Passes both arguments through unchanged and returns the result as object.
            return HG6n4NvXesrVilggaU.ULhkUJ5IoY6XBG4b7b.QCKt1rmQ1(value, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InternString(object text)
        {
            // Returns the pooled instance, so equal strings passed here come back as the same
            // reference; null throws ArgumentNullException.
            return string.Intern((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object text, object separators)
        {
            // Empty entries are kept: "a,b,,c" split on ',' gives four elements, the third empty;
            // a null or empty separator array splits on whitespace.
            return ((string)text).Split((char[])separators);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            // Constant results that callers can branch on.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceString(object text, object oldValue, object newValue)
        {
            // Replaces every occurrence; an empty oldValue throws ArgumentException, and a null
            // newValue removes the matches.
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMatchCount(object matches)
        {
            // Reading Count makes the lazily filled MatchCollection run the whole search.
            return ((MatchCollection)matches).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerString(object text)
        {
            // ToLower uses the current culture, so results can differ between server cultures.
            return ((string)text).ToLower();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object text, object value)
        {
            // This StartsWith overload compares by the current culture, not ordinally.
            return ((string)text).StartsWith((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMatchAt(object matches, int index)
        {
            // Index must lie in 0 to Count-1, otherwise ArgumentOutOfRangeException; pairs with
            // GetMatchCount for indexed loops.
            return ((MatchCollection)matches)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCaptureValue(object capture)
        {
            // Match and Group derive from Capture, so a Match returned by GetMatchAt can be passed
            // here directly to get its matched text.
            return ((Capture)capture).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RegexMatches(object regex, object input)
        {
            // The collection is filled lazily; the search runs as it is counted, indexed or
            // enumerated.
            return ((Regex)regex).Matches((string)input);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second)
        {
            // After the cast, a null is treated as empty; a non-string argument throws
            // InvalidCastException.
            return string.Concat((string)first, (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendChar(object builder, char value)
        {
            // Returns the same builder, so calls can be chained.
            return ((StringBuilder)builder).Append(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RegexIsMatch(object regex, object input)
        {
            return ((Regex)regex).IsMatch((string)input);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToCharArrayOf(object text)
        {
            // Returns a new copy; changing the array does not change the string.
            return ((string)text).ToCharArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RegexReplace(object input, object pattern, object replacement, RegexOptions options)
        {
            // Static Regex.Replace caches the compiled pattern; the replacement may use group
            // references such as $1.
            return Regex.Replace((string)input, (string)pattern, (string)replacement, options);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultEncoding()
        {
            // On .NET Framework this is the system's active ANSI code page, so the bytes it
            // produces can vary between machines.
            return Encoding.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodingGetBytes(object encoding, object text)
        {
            // Throws ArgumentNullException for null text.
            return ((Encoding)encoding).GetBytes((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PadLeftString(object text, int totalWidth, char paddingChar)
        {
            // "7" padded to width 2 with '0' gives "07"; a width at or below the current length
            // returns the text unchanged, and a negative width throws.
            return ((string)text).PadLeft(totalWidth, paddingChar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ComputeHashOf(object algorithm, object buffer)
        {
            // Hashes the whole buffer and returns a new byte array whose length depends on the
            // algorithm.
            return ((HashAlgorithm)algorithm).ComputeHash((byte[])buffer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallEncrypt(object text, object password)
        {
            // Forwards to Encrypt in this class after casting both arguments to string.
            return Encrypt((string)text, (string)password);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallDecrypt(object text, object password)
        {
            // Forwards to Decrypt in this class after casting both arguments to string.
            return Decrypt((string)text, (string)password);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text)
        {
            // int.Parse throws ArgumentNullException on null, where StringToInt32 returns 0.
            return int.Parse((string)text);
        }

        /// <summary>
        /// Call this after the last WriteToStream on a CryptoStream; it writes the final padded
        /// block, and reading the underlying MemoryStream before it leaves that block out. A second
        /// call throws NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushFinal(object stream)
        {
            ((CryptoStream)stream).FlushFinalBlock();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MemoryStreamToArray(object stream)
        {
            // ToArray copies the whole content regardless of Position and still works after the
            // stream is closed.
            return ((MemoryStream)stream).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDecryptorOf(object algorithm)
        {
            // The transform captures the algorithm's current Key and IV, so SetKey and SetIV must
            // run before this.
            return ((SymmetricAlgorithm)algorithm).CreateDecryptor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteToStream(object stream, object buffer, int offset, int count)
        {
            ((Stream)stream).Write((byte[])buffer, offset, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKey(object algorithm, object key)
        {
            ((SymmetricAlgorithm)algorithm).Key = (byte[])key;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIV(object algorithm, object iv)
        {
            ((SymmetricAlgorithm)algorithm).IV = (byte[])iv;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(object text, int startIndex, int length)
        {
            // "abcdef" with start 2 and length 3 gives "cde"; a range past the end throws
            // ArgumentOutOfRangeException.
            return ((string)text).Substring(startIndex, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StringToInt32FromBase(object text, int fromBase)
        {
            // The base must be 2, 8, 10 or 16; "ff" in base 16 gives 255. Int32ToStringBase
            // reverses it.
            return Convert.ToInt32((string)text, fromBase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendFormatTo(object builder, object format, object arg)
        {
            // Formats one argument into the builder; "{0:x2}" with the byte 10 appends "0a".
            return ((StringBuilder)builder).AppendFormat((string)format, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateEncryptorOf(object algorithm)
        {
            // Uses the Key and IV current at the time of the call, as CreateDecryptorOf does.
            return ((SymmetricAlgorithm)algorithm).CreateEncryptor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUtf8Encoding()
        {
            return Encoding.UTF8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BytesToBase64(object bytes)
        {
            // Four output characters for every three input bytes, padded with '=' at the end.
            return Convert.ToBase64String((byte[])bytes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LastIndexOfChar(object text, char value)
        {
            // Returns -1 when the character does not occur.
            return ((string)text).LastIndexOf(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEndsWith(object text, object value)
        {
            // This EndsWith overload is culture-sensitive, like StringStartsWith.
            return ((string)text).EndsWith((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second)
        {
            // Unlike ConcatTwo, this takes any objects, calls ToString on them and treats null as
            // empty, so it never fails on type.
            return string.Concat(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundTo(double value, int digits)
        {
            // Math.Round rounds midpoints to even: 2.5 with 0 digits gives 2, 3.5 gives 4.
            return Math.Round(value, digits);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char CharAt(object text, int index)
        {
            // An index outside the string throws IndexOutOfRangeException.
            return ((string)text)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfCharFrom(object text, char value, int startIndex)
        {
            // Searches from startIndex onward and returns -1 if absent; a startIndex past the
            // length throws.
            return ((string)text).IndexOf(value, startIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceInBuilder(object builder, object oldValue, object newValue)
        {
            // Changes the builder in place and returns the same instance.
            return ((StringBuilder)builder).Replace((string)oldValue, (string)newValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendString(object builder, object value)
        {
            return ((StringBuilder)builder).Append((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object left, object right)
        {
            return (string)left != (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadImage(object path)
        {
            // Image.FromFile keeps the file locked until the image is disposed, so DisposeImage
            // must come before DeleteFile or saving over the same path; an unreadable format
            // surfaces as OutOfMemoryException.
            return Image.FromFile((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeImage(object image)
        {
            ((Image)image).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveImageAs(object image, object path, object format)
        {
            ((Image)image).Save((string)path, (ImageFormat)format);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveImageWithEncoder(object image, object path, object codec, object parameters)
        {
            ((Image)image).Save((string)path, (ImageCodecInfo)codec, (EncoderParameters)parameters);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormatDescription(object codec)
        {
            // A codec here can be matched with EqualsString against a description from the list
            // returned by GetImageEncoderList.
            return ((ImageCodecInfo)codec).FormatDescription;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EqualsString(object text, object value)
        {
            // Ordinal comparison through an instance call, so a null text throws, unlike
            // StringEquals.
            return ((string)text).Equals((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEncoderParams(object parameters)
        {
            // Returns the array of parameters carried by the EncoderParameters.
            return ((EncoderParameters)parameters).Param;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImageEncoderList()
        {
            // Lists the GDI+ encoders installed on the machine.
            return ImageCodecInfo.GetImageEncoders();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeGraphics(object graphics)
        {
            ((Graphics)graphics).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSmoothingMode(object graphics, SmoothingMode mode)
        {
            ((Graphics)graphics).SmoothingMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetInterpolationMode(object graphics, InterpolationMode mode)
        {
            ((Graphics)graphics).InterpolationMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageWidth(object image)
        {
            return ((Image)image).Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageHeight(object image)
        {
            return ((Image)image).Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawImagePart(object graphics, object image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit srcUnit)
        {
            ((Graphics)graphics).DrawImage((Image)image, destRect, srcX, srcY, srcWidth, srcHeight, srcUnit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPixelOffsetMode(object graphics, PixelOffsetMode mode)
        {
            ((Graphics)graphics).PixelOffsetMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GraphicsFromImage(object image)
        {
            // Graphics.FromImage throws for images with an indexed pixel format; the Graphics must
            // be released with DisposeGraphics.
            return Graphics.FromImage((Image)image);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRawFormat(object image)
        {
            // Passing this format back to SaveImageAs keeps the image in its source format.
            return ((Image)image).RawFormat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size CallCreateSize(int width, int height, int maxWidth, int maxHeight)
        {
            // The order changes here: callers pass width, height, maxWidth, maxHeight, but
            // getNewImageSize receives maxWidth, maxHeight, width, height.
            return getNewImageSize(maxWidth, maxHeight, width, height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetExtension(object path)
        {
            // Forwards to GetExtension in this class.
            return GetExtension((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallMapPath(object path)
        {
            // Forwards to SiteHelper.MapPath; the result can serve as the rooted path
            // SavePostedFile needs.
            return SiteHelper.MapPath((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallSaveSpecialImage(object originalImagePath, object thumbnailImagePath, int maxWidth, int maxHeight, int Quality)
        {
            // Forwards all five values unchanged, Quality included.
            SaveSpecialImage((string)originalImagePath, (string)thumbnailImagePath, maxWidth, maxHeight, Quality);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFile(object path)
        {
            // File.Delete does nothing if the file is absent, but throws if it is still locked,
            // for example by an Image not yet disposed.
            File.Delete((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallGetFileName(object path, bool ChangeFileName)
        {
            // Forwards the path and flag to GetFileName in this class.
            return GetFileName((string)path, ChangeFileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LastIndexOfString(object text, object value)
        {
            // Culture-sensitive search that returns -1 when the value does not occur.
            return ((string)text).LastIndexOf((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object text, int startIndex)
        {
            // A startIndex equal to the length returns an empty string; beyond it throws.
            return ((string)text).Substring(startIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFour(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPostedFileName(object file)
        {
            // Some browsers send the client's full path here, so the name may need the part after
            // its last separator taken out.
            return ((HttpPostedFile)file).FileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SavePostedFile(object file, object path)
        {
            ((HttpPostedFile)file).SaveAs((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int NextRandom(object random, int maxValue)
        {
            // Returns 0 to maxValue-1, so 10 gives 0 to 9; 0 returns 0 and a negative value
            // throws.
            return ((Random)random).Next(maxValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            // Local server time, not UTC.
            return DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadBaseConfig()
        {
            // Returns whatever SiteBaseConfigs.GetBaseConfig supplies; GetUserHost reads from it.
            return SiteBaseConfigs.GetBaseConfig();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallMD5(object text)
        {
            // Forwards to MD5 in this class.
            return MD5((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CallWriteEnd(object text)
        {
            // Forwards to ResponseHelper.WriteEnd.
            ResponseHelper.WriteEnd((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentContext()
        {
            // Null outside a request, and the request getters that follow then throw
            // NullReferenceException.
            return HttpContext.Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContextRequest(object context)
        {
            return ((HttpContext)context).Request;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRequestUrl(object request)
        {
            return ((HttpRequest)request).Url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUriHost(object uri)
        {
            // Host omits the port and the scheme.
            return ((Uri)uri).Host;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserHost(object config)
        {
            return ((SiteBaseConfigInfo)config).UserHost;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServerVariables(object request)
        {
            // A NameValueCollection of server variables for GetCollectionValue to read.
            return ((HttpRequest)request).ServerVariables;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionValue(object collection, object name)
        {
            // Returns null when the name is absent, and joins several values with commas.
            return ((NameValueCollection)collection).Get((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DoubleToInt32(double value)
        {
            // Convert.ToInt32 rounds rather than truncates, ties to even: 2.5 gives 2 and 3.5
            // gives 4; values out of int range throw OverflowException.
            return Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Int32ToDouble(int value)
        {
            return Convert.ToDouble(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream)
        {
            ((Stream)stream).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DeserializeFrom(object formatter, object stream)
        {
            // Reads from the current Position, so after SerializeTo the position must be reset to
            // 0 with SetStreamPosition first.
            return ((BinaryFormatter)formatter).Deserialize((Stream)stream);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object stream, long position)
        {
            ((Stream)stream).Position = position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object stream)
        {
            return ((Stream)stream).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadFromStream(object stream, object buffer, int offset, int count)
        {
            // May return fewer bytes than requested, and 0 at the end of the stream, so callers
            // loop until enough is read.
            return ((Stream)stream).Read((byte[])buffer, offset, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SerializeTo(object formatter, object stream, object graph)
        {
            ((BinaryFormatter)formatter).Serialize((Stream)stream, graph);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Int32ToStringBase(int value, int toBase)
        {
            // 255 in base 16 gives "ff"; only bases 2, 8, 10 and 16 are accepted.
            return Convert.ToString(value, toBase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallFilterScript(object htmlCode)
        {
            // Forwards to FilterScript in this class.
            return FilterScript((string)htmlCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RegexMatchesWith(object input, object pattern, RegexOptions options)
        {
            // Static form of RegexMatches that builds or reuses a cached regex from the pattern
            // and options.
            return Regex.Matches((string)input, (string)pattern, options);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMatchEnumerator(object matches)
        {
            return ((MatchCollection)matches).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextOf(object enumerator)
        {
            // MoveNext must return true before GetCurrentOf is read; reading Current before the
            // first call or after false throws InvalidOperationException.
            return ((IEnumerator)enumerator).MoveNext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentOf(object enumerator)
        {
            return ((IEnumerator)enumerator).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object values)
        {
            // Null elements count as empty; a null array throws.
            return string.Concat((string[])values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallFilterFrameset(object htmlCode)
        {
            // Forwards to FilterFrameset in this class.
            return FilterFrameset((string)htmlCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallFilterIframe(object htmlCode)
        {
            // Forwards to FilterIframe in this class.
            return FilterIframe((string)htmlCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallFilterObject(object htmlCode)
        {
            // Forwards to FilterObject in this class.
            return FilterObject((string)htmlCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContextServer(object context)
        {
            return ((HttpContext)context).Server;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ServerHtmlEncode(object server, object text)
        {
            // "<b>" becomes "&lt;b&gt;"; ServerHtmlDecode reverses it.
            return ((HttpServerUtility)server).HtmlEncode((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ServerHtmlDecode(object server, object text)
        {
            return ((HttpServerUtility)server).HtmlDecode((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ByteToInt32(byte value)
        {
            // A byte always fits, giving 0 to 255.
            return Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Int32ToString(int value)
        {
            // Formats with the current culture.
            return Convert.ToString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSitePath()
        {
            return SiteHelper.SitePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg)
        {
            // Only {0} has an argument; a format naming {1} throws FormatException.
            return string.Format((string)format, arg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSiteUrl()
        {
            // Returns SiteHelper.SiteUrl as an object.
            return SiteHelper.SiteUrl;
        }
    }
}
