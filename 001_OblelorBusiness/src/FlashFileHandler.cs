/*
 * Accepts files posted in an HTTP request and keeps only those whose extension appears in either
 * configured allow-list. Each kept file goes to a file routine or a photo routine, chosen by the
 * uploadType query-string value. Each routine saves the upload to a folder taken from the site
 * base config, fills an info record and adds it through the database provider. The photo routine
 * also has a helper produce big and small versions from config sizes, then reads size and
 * dimensions from the result.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Oblelor.AccessDataProviders;
using Oblelor.Common;
using Oblelor.Common.Config;
namespace Oblelor.Business
{
	public class FlashFileHandler : IHttpHandler, IRequiresSessionState
	{
		/// <summary>
		/// Read from the current request's query string on every access, so each comparison in
		/// ProcessRequest fetches it again.
		/// </summary>
		private String uploadType
		{
			get
			{
				String uploadType = Convert.ToString(RequestHelper.GetStringQueryString("uploadType"));
				return uploadType;
			}
		}
		private String photoUploadType
		{
			get
			{
				// The photo upload type value is stored packed and is unpacked again on each read.
				return ReadPackedString(257440, 1476598292);
			}
		}
		/// <summary>
		/// Unpacks a resource string by id with the given key; used here for the photo type and for
		/// the path piece in SavePhotoInfo.
		/// </summary>
		private static String ReadPackedString(Int32 id, Int32 key)
		{
			return Convert.ToString(global::Text.Decoding.PackedStringReader.ReadPackedString(Oblelor.Support.ProcessMemory.LoadResourceString(id), key));
		}
		public void ProcessRequest(HttpContext context)
		{
			SiteBaseConfigInfo baseConfig = null;
            // A request without files returns at once and writes nothing.
            if (context.Request.Files.Count <= 0)
            {
                return;
            }
            baseConfig = Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig();
            for (Int32 i = 0; i < context.Request.Files.Count; i++)
            {
                HttpPostedFile file = context.Request.Files[i];
                // Inputs posted with no file name are skipped.
                if (file.FileName != null && file.FileName != string.Empty)
                {
                    String allowFileExt = baseConfig.AllowFileExt;
                    String allowPhotoExt = baseConfig.AllowPhotoExt;
                    String currentFileExt = Oblelor.Common.Public.GetExtension(file.FileName);
                    // Uses exact, case-sensitive string matching against the comma-split entries,
                    // so config entries must match GetExtension's output exactly.
                    if (Array.IndexOf(allowFileExt.Split(','), currentFileExt) >= 0 || Array.IndexOf(allowPhotoExt.Split(','), currentFileExt) >= 0)
                    {
                        // The two checks are independent; an allowed file whose uploadType matches
                        // neither is not saved at all.
                        if (uploadType == "sys.file")
                        {
                            //保存到数据库记录
                            this.SaveFilesInfo(file);
                        }
                        if (uploadType == photoUploadType)
                        {
                            //保存到数据库记录
                            this.SavePhotoInfo(file);
                        }
                    }
                }
            } 
		}
		private void SaveFilesInfo(HttpPostedFile file)
		{
			SiteBaseConfigInfo baseConfig = Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig();
			FilesInfo filesInfo = new FilesInfo();
			Int32 fileSize = file.ContentLength;
			filesInfo.FileSize = fileSize;
			string savePath = baseConfig.FilePath;
			savePath = Oblelor.Common.SiteHelper.MapPath(savePath);
			string realName = Public.GetFileName(file.FileName, true);
			string saveName = realName;
			filesInfo.RealName = realName;
			// Path.GetFileName drops any directory part, so the file is written directly into the
			// mapped folder.
			string tempPath = System.IO.Path.Combine(savePath, System.IO.Path.GetFileName(saveName));
			file.SaveAs(tempPath);
			filesInfo.DownCount = 0;
			filesInfo.FileExt = Oblelor.Common.Public.GetExtension(file.FileName);
			filesInfo.FileName = Public.GetFileName(file.FileName);
			filesInfo.AddTime = DateTime.Now;
			//将文件信息保存到数据库
			DataProvider provider = DatabaseProvider.GetInstance();
			provider.AddFilesInfo(filesInfo);
		}
		private void SavePhotoInfo(HttpPostedFile file)
		{
			SiteBaseConfigInfo baseConfig = Oblelor.Common.Config.SiteBaseConfigs.GetBaseConfig();
			PhotoInfo photoInfo = new PhotoInfo();
			String savePath;
			String saveName;
			String tempPath;
			String realName = System.IO.Path.GetFileName(file.FileName);
			savePath = baseConfig.BigPhotoPath;
			savePath = Oblelor.Common.SiteHelper.MapPath(savePath);
			tempPath = System.IO.Path.Combine(savePath, realName);
			// The original is saved into the big photo folder first, because
			// SaveLocalBigSmallPhoto works from that saved path.
			file.SaveAs(tempPath);
			StructBigSmallPhoto structBigSmallPhoto = new StructBigSmallPhoto();
			structBigSmallPhoto.SmallWidth = baseConfig.SmallPhotoWidth;
			structBigSmallPhoto.SmallHeight = baseConfig.SmallPhotoHeight;
			structBigSmallPhoto.SmallPhotoPath = baseConfig.SmallPhotoPath;
			structBigSmallPhoto.BigWidth = baseConfig.BigPhotoWidth;
			structBigSmallPhoto.BigHeight = baseConfig.BigPhotoHeight;
			structBigSmallPhoto.BigPhotoPath = baseConfig.BigPhotoPath;
			// The name returned here, not the uploaded name, is what gets recorded and measured
			// next.
			saveName = Public.SaveLocalBigSmallPhoto(tempPath, structBigSmallPhoto);
			photoInfo.RealName = saveName;
			// Rebuilds the path from the folder, an unpacked piece and the returned name, so size
			// and dimensions describe the produced file.
			tempPath = savePath + ReadPackedString(257520, 1130447343) + saveName;
			System.IO.FileInfo tempFileInfo = new System.IO.FileInfo(tempPath);
			photoInfo.PhotoSize = tempFileInfo.Length;
			// Disposing the Image releases its hold on the file once the dimensions are read.
			using (var img = System.Drawing.Image.FromFile(tempPath))
			{
                photoInfo.PhotoHeight = img.Height;
				photoInfo.PhotoWidth = img.Width;
			}
			photoInfo.PhotoName = Public.GetFileName(file.FileName);
			photoInfo.FileExt = Oblelor.Common.Public.GetExtension(file.FileName);
			photoInfo.AddTime = DateTime.Now;
			//将图片信息保存到数据库
			DataProvider provider = DatabaseProvider.GetInstance();
			provider.AddPhotoInfo(photoInfo);
		}
		public bool IsReusable
		{
			get
			{
				// One instance can serve many requests because it keeps no per-request fields;
				// uploadType reads the current request each time.
				return true;
			}
		}
	}
}
