/*
 * Downloads product, secondary product and advertising images from remote URLs into folders under
 * the application base directory, and empties the advertising folder. Each download method adds a
 * resize query to the URL, works out a local path and hands both to DownLoad or DownLoadAdvert.
 * Those two stream the response into a .tmp file and then copy it over the target. Clearing
 * adverts first tries a recursive wipe, then deletes files one by one, skipping files held open
 * and recording them in CommBusiness.DeleteAdverImg. The instance methods catch their own errors
 * and do not throw to callers.
 */
using ComBusinessLayer.IBaseBusiness;
using Models;
using Models.DBModels;
using SeviceLayer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows;

namespace ComBusinessLayer.BaseBusiness
{
    public class ImgBusiness : IimgBusiness
    {
        public void DownProductImage(List<t_bi_product_Model> list)
        {
            if (list.Count <= 0)
            {
                return;
            }
            try
            {
                // An exception that escapes DownLoad ends this loop, so later products are not
                // downloaded.
                foreach (t_bi_product_Model model in list)
                {
                    if (!string.IsNullOrWhiteSpace(model.imageurl))
                    {
                        int ProductRowCount = CommBusiness.systemParam.ProductRowCount;
                        double height;
                        if (ProductRowCount != 0)
                        {
                            // Splits the work area among the rows, after taking off 200 pixels and
                            // 3 per row. For example, a height of 1040 with 4 rows gives (1040 −
                            // 200 − 12) / 4 = 207.
                            double workHeight = SystemParameters.WorkArea.Height - 200 - ProductRowCount * 3;
                            height = workHeight / ProductRowCount;
                        }
                        else
                        {
                            height = 128;
                        }
                        // Five sevenths of the row height, truncated: 207 gives 147, and the 128
                        // fallback used with no row count gives 91.
                        int DownHeight = (int)((height / 7) * 5);

                        // The query asks the image host for a copy resized to this pixel height.
                        string landMark = "?x-oss-process=image/resize,h_" + DownHeight;
                        string fileUrl = Constants.DownImgURI + "/" + model.imageurl + landMark;
                        // The relative image URL becomes a relative Windows path, so "a/b.png" is
                        // saved as DownImage\a\b.png, subfolders included.
                        var filePath = model.imageurl.Replace('/', '\\');
                        string destDir = AppDomain.CurrentDomain.BaseDirectory + @"DownImage\";
                        string destfile = destDir + filePath;
                        // Skips an image whose resolved path falls outside DownImage, such as one
                        // whose URL has enough ".." segments.
                        if (IsInsideFolder(destDir, destfile))
                        {
                            DownLoad(fileUrl, destfile);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public void DownDeputyProductImage(List<t_bi_product_Model> list)
        {
            if (list.Count <= 0)
            {
                return;
            }
            try
            {
                foreach (t_bi_product_Model model in list)
                {
                    if (!string.IsNullOrWhiteSpace(model.imageurl))
                    {
                        // Secondary images use a fixed 600-pixel height and their own folder,
                        // whatever the row count.
                        string landMark = "?x-oss-process=image/resize,h_600";
                        string fileUrl = Constants.DownImgURI + "/" + model.imageurl + landMark;
                        var filePath = model.imageurl.Replace('/', '\\');
                        string destDir = AppDomain.CurrentDomain.BaseDirectory + @"DownDeputyImage\";
                        string destfile = destDir + filePath;
                        if (IsInsideFolder(destDir, destfile))
                        {
                            DownLoad(fileUrl, destfile);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and compares them without regard to case. Adding a
        /// separator to root stops a sibling folder such as DownImageX from matching DownImage. A
        /// path that cannot be resolved counts as outside.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            try
            {
                string root = Path.GetFullPath(baseDir);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
                string full = Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Opening with FileShare.None succeeds only when no other handle holds the file, so
        /// success means the file is free. A file that does not exist also returns false.
        /// </summary>
        public static bool IsInUse(string fileName)
        {
            bool inUse = true;
            if (File.Exists(fileName))
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(fileName, FileMode.Open,
                            FileAccess.Read, FileShare.None);
                    inUse = false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message.ToString());
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
                return inUse;//true表示正在使用,false没有使用  
            }
            else
            {
                return inUse = false;
            }
        }

        public static void DeleteFolder(string dir)
        {
            foreach (string d in Directory.GetFileSystemEntries(dir))
            {
                if (File.Exists(d))
                {
                    FileInfo fi = new FileInfo(d);
                    // The attribute is cleared first because File.Delete fails on a read-only
                    // file.
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        fi.Attributes = FileAttributes.Normal;
                    File.Delete(d);//直接删除其中的文件  
                }
                else
                {
                    // Recurses only when GetFiles finds files directly inside the subfolder, then
                    // deletes the subfolder itself.
                    DirectoryInfo d1 = new DirectoryInfo(d);
                    if (d1.GetFiles().Length != 0)
                    {
                        DeleteFolder(d1.FullName);////递归删除子文件夹 
                    }
                    Directory.Delete(d);
                }
            }
        }

        /// <summary>
        /// Unlike DeleteFolder, this recurses into every subfolder before deleting it. The dir
        /// folder itself is kept.
        /// </summary>
        public static void DeleteFolder1(string dir)
        {
            foreach (string d in Directory.GetFileSystemEntries(dir))
            {
                if (File.Exists(d))
                {
                    FileInfo fi = new FileInfo(d);
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        fi.Attributes = FileAttributes.Normal;
                    File.Delete(d);//直接删除其中的文件  
                }
                else
                {
                    DeleteFolder(d);////递归删除子文件夹 
                    Directory.Delete(d);
                }
            }
        }

        public void DeleteAllAdvertImage()
        {
            string filePath = AppDomain.CurrentDomain.BaseDirectory + @"AdvertImage\";
            string DeleteFile = AppDomain.CurrentDomain.BaseDirectory + @"AdvertImage\";
            try
            {
                // A locked file makes File.Delete throw, and so does a missing AdvertImage folder.
                // Either one ends this first pass; it is logged, and the per-file pass below goes
                // on.
                DeleteFolder1(DeleteFile);
            }
            catch
            {
                Log4NetService.NotesToFile("删除所有广告方案图片出错1！");
            }
            if (!Directory.Exists(filePath))
            {
                return;
            }
            DirectoryInfo TheFolder = new DirectoryInfo(filePath);
            try
            {
                // Second pass over top-level files: each free file is deleted. Each file still
                // held open is added to CommBusiness.DeleteAdverImg once and logged.
                foreach (FileInfo NextFile in TheFolder.GetFiles())
                {
                    try
                    {
                        FileInfo file = new FileInfo(NextFile.FullName);
                        if (file.Exists)//判断文件是否存在 
                        {
                            if (IsInUse(NextFile.FullName)==false)//判断文件是否被占用
                            {
                                file.Delete();//删除文件
                            }
                            else
                            {
                                if (CommBusiness.DeleteAdverImg.IndexOf(NextFile.FullName)<0)
                                {
                                    CommBusiness.DeleteAdverImg.Add(NextFile.FullName);
                                }
                                Log4NetService.NotesToFile("图片正在使用，" + NextFile.FullName);
                            }
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4NetService.NotesToFile("删除所有广告方案图片出错，"+ex.Message);
                    }
                }
            }
            catch
            {
                Log4NetService.NotesToFile("删除所有广告方案图片出错2！");
            }
        }

        public void DownAdvertImage(List<t_bi_advert_material_Model> list)
        {
            if (list.Count <= 0)
            {
                return;
            }
            try
            {
                foreach (t_bi_advert_material_Model model in list)
                {
                    if (!string.IsNullOrWhiteSpace(model.materialfile))
                    {
                        string landMark = "?x-oss-process=image/resize,h_600";
                        // Here materialfile is already a full URL, unlike the product imageurl,
                        // which is joined to Constants.DownImgURI.
                        string fileUrl = model.materialfile + landMark;
                        // Only the text after the last slash is kept, so ".../ads/banner.jpg" is
                        // saved as AdvertImage\banner.jpg. A slash at position 0 or no slash at
                        // all skips the item. So does a name with a backslash, so no subfolders
                        // can be made.
                        int index = model.materialfile.LastIndexOf('/');
                        if (index > 0)
                        {
                            string fileName = model.materialfile.Substring(index + 1);
                            if (fileName.IndexOf('\\') < 0)
                            {
                                string destfile = AppDomain.CurrentDomain.BaseDirectory + @"AdvertImage\" + fileName;
                                DownLoadAdvert(fileUrl, destfile);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works like DownAdvertImage but saves into DerectPath. The name is added straight onto
        /// DerectPath, so it needs a trailing separator. DownLoadAdvert creates only AdvertImage,
        /// so DerectPath must already exist.
        /// </summary>
        public void DownAdvertImageSpec(List<t_bi_advert_material_Model> list, string DerectPath)
        {
            if (list.Count <= 0)
            {
                return;
            }
            try
            {
                foreach (t_bi_advert_material_Model model in list)
                {
                    if (!string.IsNullOrWhiteSpace(model.materialfile))
                    {
                        string landMark = "?x-oss-process=image/resize,h_600";
                        string fileUrl = model.materialfile + landMark;
                        int index = model.materialfile.LastIndexOf('/');
                        if (index > 0)
                        {
                            string fileName = model.materialfile.Substring(index + 1);
                            if (fileName.IndexOf('\\') < 0)
                            {
                                string destfile = DerectPath + fileName;
                                DownLoadAdvert(fileUrl, destfile);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public void DownLoadAdvert(string sourcefile, string destfile)
        {
            try
            {
                // AdvertImage is created whatever folder destfile names.
                string dirPath = AppDomain.CurrentDomain.BaseDirectory + @"AdvertImage\";
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                // The image is written to a temporary file first, so a failed download leaves the
                // earlier copy in place.
                string tempfile = destfile + ".tmp";
                using (FileStream fs = new FileStream(tempfile, FileMode.Create, FileAccess.Write))
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sourcefile);
                    // GetResponse throws on an HTTP error status, and the outer catch drops that
                    // item.
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    //从服务器返回一个数据流
                    using (Stream stream = response.GetResponseStream())
                    {
                        byte[] buffer = new byte[10000];  //缓冲区
                        int bytesRead = -1;
                        // Copies in 10000-byte chunks until Read returns 0 at the end of the
                        // stream.
                        while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fs.Write(buffer, 0, bytesRead);
                        }
                    }
                    fs.Flush();
                    fs.Close();
                }
                // Overwrites any existing target. If the target is held open, the copy throws and
                // the .tmp file is left behind.
                File.Copy(tempfile, destfile, true);
                File.Delete(tempfile);
            }
            catch
            {
            }
        }

        public void DownLoad(string sourcefile, string destfile)
        {
            try
            {
                // The folder is everything before the last backslash, so destfile must contain one
                // or Substring throws into the catch. In both shown callers destDir ends in a
                // backslash.
                string dirPath = destfile.Substring(0, destfile.LastIndexOf('\\'));
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                string tempfile = destfile + ".tmp";
                using (FileStream fs = new FileStream(tempfile, FileMode.Create, FileAccess.Write))
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sourcefile);
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    //从服务器返回一个数据流
                    using (Stream stream = response.GetResponseStream())
                    {
                        byte[] buffer = new byte[10000];  //缓冲区
                        int bytesRead = -1;
                        while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fs.Write(buffer, 0, bytesRead);
                        }
                    }
                    fs.Flush();
                    fs.Close();
                }
                // The copy is reached only after the whole response has been written and the
                // stream closed.
                File.Copy(tempfile, destfile, true);
                File.Delete(tempfile);
            }
            catch
            {
            }
        }
    }
}
