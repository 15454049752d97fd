/*
 * Static helpers that read and write whole files and copy, create and delete files and
 * directories, all in one synchronous call each with no shared state. The read and write methods
 * take an integer encoding code from 0 to 3 and map it through a switch to a .NET Encoding before
 * opening a stream. The existence-checking helpers return silently, or return null or zero, when
 * the target is absent. CopyDirectory recurses through subdirectories, and CopyFile reuses
 * DeleteFile to clear the destination first.
 */
using System;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Management;
using System.Web;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace Oblelor.Common
{
    /// <summary>
    /// 文件操作类
    /// </summary>
    public sealed class FileSystem
    {
        #region 文件读写
        /// <summary>
        /// 读文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="encoding">编码：ascii,unicode,UTF-8,GB2312...</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadFile(string filePath, int encoding)
        {
            StreamReader sr = null;
            String content = null;
            // A missing file returns null before any reader is opened, so callers must separate
            // null (no file) from an empty string (empty file).
            bool exists = File.Exists(filePath);
            if (!exists)
            {
                return content;
            }

            // Codes map as 0 to the gb2312 code page, 1 to UTF-8, 2 to ASCII and 3 to UTF-16
            // little-endian. This StreamReader constructor also honours a byte order mark, so a
            // BOM in the file overrides the chosen encoding.
            switch (encoding)
            {
                case 0:
                    sr = new StreamReader(filePath, Encoding.GetEncoding("gb2312"));
                    break;
                case 1:
                    sr = new StreamReader(filePath, Encoding.UTF8);
                    break;
                case 2:
                    sr = new StreamReader(filePath, Encoding.ASCII);
                    break;
                case 3:
                    sr = new StreamReader(filePath, Encoding.Unicode);
                    break;
            }

            // The whole file is read into one string, and the reader is then closed to release the
            // file handle.
            content = sr.ReadToEnd();
            sr.Close();
            return content;
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileContent"></param>
        /// <param name="encoding"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFile(string filePath, string fileContent, int encoding)
        {
            StreamWriter sw = null;

            // Append is false, so an existing file is truncated and overwritten and a missing one
            // is created. Codes 1 to 3 match ReadFile, while code 0 uses the named code page
            // passed on that line.
            switch (encoding)
            {
                case 0:
                    sw = new StreamWriter(filePath, false, Encoding.GetEncoding("ENCODING_NAME"));
                    break;
                case 1:
                    sw = new StreamWriter(filePath, false, Encoding.UTF8);
                    break;
                case 2:
                    sw = new StreamWriter(filePath, false, Encoding.ASCII);
                    break;
                case 3:
                    sw = new StreamWriter(filePath, false, Encoding.Unicode);
                    break;
            }
            // Calling ToString on a string returns the same text, so a null fileContent throws
            // here before anything is written.
            sw.Write(fileContent.ToString());
            sw.Close();
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="bytes"></param>
        /// <param name="encoding"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFile(string filePath, byte[] bytes, int encoding)
        {
            BinaryWriter sw = null;

            // FileMode.Create truncates an existing file or creates a new one before any bytes are
            // written.
            FileStream fs = new FileStream(filePath, FileMode.Create);
            // The chosen encoding only affects how BinaryWriter writes strings and chars.
            // Write(byte[]) copies the bytes unchanged, so the output is identical for every code.
            switch (encoding)
            {
                case 0:
                    sw = new BinaryWriter(fs, Encoding.GetEncoding("ENCODING_NAME"));
                    break;
                case 1:
                    sw = new BinaryWriter(fs, Encoding.UTF8);
                    break;
                case 2:
                    sw = new BinaryWriter(fs, Encoding.ASCII);
                    break;
                case 3:
                    sw = new BinaryWriter(fs, Encoding.Unicode);
                    break;
            }

            sw.Write(bytes);
            // Closing the BinaryWriter also closes fs by default, so the following fs.Close has
            // nothing left to release.
            sw.Close();
            fs.Close();
        }

        #endregion

        #region 对目录操作

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="dirPath">目录路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateDirectory(string dirPath)
        {
            DirectoryInfo dir = new DirectoryInfo(dirPath);
            bool exists = dir.Exists;
            if (!exists)
            {
                // Directory.CreateDirectory also creates any missing parent directories along the
                // path.
                Directory.CreateDirectory(dirPath);
            }
        }

        /// <summary>
        /// 拷贝目录
        /// </summary>
        /// <param name="sourceDirName">原目录</param>
        /// <param name="destDirName">目标目录</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyDirectory(string sourceDirName, string destDirName)
        {
            // Both paths get a trailing backslash so that plain concatenation builds child paths.
            // For example, "C:\a" becomes "C:\a\", and file "x.txt" is copied to "C:\b\x.txt". An
            // empty path makes Substring(-1) throw ArgumentOutOfRangeException.
            if (sourceDirName.Substring(sourceDirName.Length - 1) != "\\")
            {
                sourceDirName = sourceDirName + "\\";
            }
            if (destDirName.Substring(destDirName.Length - 1) != "\\")
            {
                destDirName = destDirName + "\\";
            }
            if (!Directory.Exists(sourceDirName))
            {
                // A missing source returns without creating the destination.
                return;
            }
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Only the files directly in this directory are copied here, overwriting same-named
            // files in the destination. Nested levels are handled by the recursion below.
            string[] files = Directory.GetFiles(sourceDirName);
            for (int e = 0; e < files.Length; e++)
            {
                string fileName = files[e];
                File.Copy(fileName, destDirName + Path.GetFileName(fileName), true);
            }

            string[] dirs = Directory.GetDirectories(sourceDirName);
            for (int e = 0; e < dirs.Length; e++)
            {
                string dirName = dirs[e];
                // The subdirectory name is the text after its last backslash. For example,
                // "C:\a\sub" becomes "C:\b\sub", and the recursive call adds its own trailing
                // backslash.
                CopyDirectory(dirName, destDirName + dirName.Substring(dirName.LastIndexOf("\\") + 1));
            }
        }

        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="dirPath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteDirectory(string dirPath)
        {
            DirectoryInfo dir = new DirectoryInfo(dirPath);
            bool exists = dir.Exists;
            if (exists)
            {
                // Delete(true) removes the directory with all of its files and subdirectories.
                dir.Delete(true);
            }
        }

        #endregion

        #region 对文件操作

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteFile(string filePath)
        {
            FileInfo file = new FileInfo(filePath);
            bool exists = file.Exists;
            if (exists)
            {
                // A missing file is a silent no-op.
                file.Delete();
            }
        }

        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="sPath">原路径</param>
        /// <param name="dPath">目标路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyFile(string sPath, string dPath)
        {
            bool flag = File.Exists(dPath);

            if (flag)
            {
                // The destination is removed before the copy starts. CopyTo with overwrite true
                // would replace it anyway.
                DeleteFile(dPath);
            }

            FileInfo info = new FileInfo(sPath);
            info.CopyTo(dPath, true);
        }

        #endregion

        /// <summary>
        /// 返回文件大小
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long FileLength(string filePath)
        {
            FileInfo file = new FileInfo(filePath);
            bool exists = file.Exists;
            // A missing file yields 0, the same as an empty file.
            long result = 0;
            if (exists)
            {
                result = file.Length;
            }
            return result;
        }
    }
}
