/*
 * Sends a stored file to the browser as a download, using an ID from the query string to choose
 * one of two record types. Page_Load sends a positive "cid" to the file-record path and anything
 * else to the download-show path keyed by "topid". Each path loads its database record and maps
 * the record's RealName under the configured FilePath. It then increments and saves the record's
 * DownCount and copies the file to the response in 10000-byte chunks while the client stays
 * connected. If the record or the file on disk is missing, the client gets a not-found message
 * instead.
 */
namespace Oblelor.Web
{
    using Oblelor.AccessDataProviders;
    using Oblelor.Common;
    using Oblelor.Common.Config;
    using System;
    using System.IO;
    using System.Text;
    using System.Web;
    using Oblelor.Business;

    public class DownFile : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// 获取页的配置文件对象。
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }

        /// <summary>
        /// 公开当前 HTTP 请求的 System.Web.HttpApplication。
        /// </summary>
        protected new System.Web.HttpApplication ApplicationInstance
        {
            get { return base.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Read from the query string on every access, so Page_Load and DownFileByID each parse
        /// "cid" separately.
        /// </summary>
        private int Cid
        {
            get { return RequestHelper.GetIntQueryString("cid"); }
        }

        private int TopID
        {
            get { return RequestHelper.GetIntQueryString("topid"); }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // A zero or negative cid sends the request to the "topid" lookup instead.
            if (this.Cid > 0)
            {
                this.DownFileByID();
            }
            else
            {
                this.DownShowFileByID();
            }
        }

        private void DownFileByID()
        {
            //取得信息。
            FilesInfo files = DatabaseProvider.GetInstance().GetFilesInfoByID(this.Cid);

            if (files != null)
            {
                // The two strings are joined with no separator added, so the configured FilePath
                // must end with one for RealName to fall inside that folder.
                string path = SiteHelper.MapPath(SiteBaseConfigs.GetBaseConfig().FilePath + files.RealName);

                if (File.Exists(path))
                {
                    //修改点击量
                    files.DownCount++;
                    // The count is saved before any bytes are sent, so a failed or cancelled
                    // download still counts.
                    DatabaseProvider.GetInstance().UpdateFilesInfo(files);

                    // Despite its name, this holds the whole file name with its extension, and the
                    // client sees it as the download name. It is UTF-8 URL-encoded so that
                    // non-ASCII names survive in the header.
                    string Extension = Path.GetFileName(path);

                    FileStream objFileStream = null;
                    try
                    {
                        objFileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);

                        long lngFileLength = objFileStream.Length;
                        byte[] content = new byte[10000];

                        Response.ContentType = "application/OCTET-STREAM";
                        Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(Extension)));

                        // For a 25000-byte file, the reads return 10000, 10000 and 5000 bytes,
                        // leaving 15000, 5000 and then 0, which ends the loop. If the client
                        // disconnects, the count is set to -1 to stop at once.
                        while (lngFileLength > 0)
                        {
                            if (Response.IsClientConnected)
                            {
                                int length = objFileStream.Read(content, 0, 10000);
                                Response.OutputStream.Write(content, 0, length);
                                Response.Flush();
                                content = new byte[10000];
                                lngFileLength = lngFileLength - length;
                            }
                            else
                            {
                                lngFileLength = -1;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors while opening or streaming the file are written into the response
                        // as text and not rethrown.
                        Response.Write("Error:<br>" + ex.Message);
                    }
                    finally
                    {
                        // Closes the file on every exit: a finished copy, a disconnect or an
                        // exception.
                        if (objFileStream != null)
                            objFileStream.Close();
                    }
                }
                else
                {
                    // The record exists but its file is gone, so DownCount is not changed.
                    ResponseHelper.WriteEnd("文件未找到。");
                    return;
                }
            }
            else
            {
                ResponseHelper.WriteEnd("文件未找到。");
                return;
            }
        }

        /// <summary>
        /// Follows the same flow as DownFileByID, but uses the "topid" ID and a DownShowInfo
        /// record.
        /// </summary>
        private void DownShowFileByID()
        {
            //取得信息。
            DownShowInfo downShowInfo = DatabaseProvider.GetInstance().GetDownShowInfoByID(this.TopID);

            // An empty FileName counts as not found, even though the disk path is built from
            // RealName.
            if (downShowInfo != null && downShowInfo.FileName != string.Empty)
            {
                string path = SiteHelper.MapPath(SiteBaseConfigs.GetBaseConfig().FilePath + downShowInfo.RealName);

                if (File.Exists(path))
                {
                    //修改点击量
                    downShowInfo.DownCount++;
                    // As with file records, the count is saved before streaming starts.
                    DatabaseProvider.GetInstance().UpdateDownShowInfo(downShowInfo);

                    string Extension = Path.GetFileName(path);

                    FileStream objFileStream = null;
                    try
                    {
                        objFileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);

                        long lngFileLength = objFileStream.Length;
                        byte[] content = new byte[10000];

                        Response.ContentType = "application/OCTET-STREAM";
                        Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlEncode(Encoding.UTF8.GetBytes(Extension)));

                        while (lngFileLength > 0)
                        {
                            if (Response.IsClientConnected)
                            {
                                int length = objFileStream.Read(content, 0, 10000);
                                Response.OutputStream.Write(content, 0, length);
                                Response.Flush();
                                content = new byte[10000];
                                lngFileLength = lngFileLength - length;
                            }
                            else
                            {
                                lngFileLength = -1;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Response.Write("Error:<br>" + ex.Message);
                    }
                    finally
                    {
                        if (objFileStream != null)
                            objFileStream.Close();
                    }
                }
                else
                {
                    ResponseHelper.WriteEnd("文件未找到。");
                    return;
                }
            }
            else
            {
                // Covers both a missing record and one whose FileName is empty.
                ResponseHelper.WriteEnd("文件未找到。");
                return;
            }
        }
    }
}
