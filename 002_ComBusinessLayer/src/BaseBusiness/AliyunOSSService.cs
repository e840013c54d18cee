/*
 * Uploads local files to one Aliyun OSS bucket under a caller-chosen object key, and reports
 * success as a bool instead of throwing. Each upload method builds a new OssClient per call from
 * the static endpoint and credential fields. Any exception is logged through Log4NetService and
 * turned into false.
 */
using Aliyun.OSS;
using Aliyun.OSS.Util;
using SeviceLayer;
using System;
using System.IO;

namespace ComBusinessLayer.BaseBusiness
{
    //aliyun oss
    public static class AliyunOSSService
    {
        private static string AliyunOSS_endpoint = "oss-cn-shenzhen.aliyuncs.com";
        private static string AliyunOSS_accessKeyId = "YOUR_ACCESS_KEY_ID";
        private static string AliyunOSS_accessKeySecret = "YOUR_ACCESS_KEY_SECRET";
        private static string AliyunOSS_bucketName = "your-bucket-name";

        public static string FOLDER = "bycloud/";

        public static bool UpLoadFile(string filepath, string key)
        {
            var result = false;

            var client = new OssClient(AliyunOSS_endpoint, AliyunOSS_accessKeyId, AliyunOSS_accessKeySecret);
            
            try
            {
                // PutObject reads the body from the local path, and result becomes true only if
                // the call returns without throwing.
                client.PutObject(AliyunOSS_bucketName, key, filepath);
                result = true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("上传图片失败"+ex.Message);
            }

           
            return result;
        }

        public static bool UpLoadFileWithMD5(string filepath, string key)
        {
           var result = false;

            var client = new OssClient(AliyunOSS_endpoint, AliyunOSS_accessKeyId, AliyunOSS_accessKeySecret);

            try
            {
                string md5;
                // FileMode.Open needs an existing file, so a missing file throws here and ends in
                // the catch with false. The stream is closed before PutObject reopens the file by
                // path.
                using (var fs = File.Open(filepath,FileMode.Open))
                {
                    md5 = OssUtils.ComputeContentMd5(fs, fs.Length);
                }

                // With ContentMd5 set, the service checks the received body against this digest,
                // so a corrupted body is rejected instead of being stored.
                ObjectMetadata objectMeta = new ObjectMetadata()
                {
                    ContentMd5 = md5
                };

                client.PutObject(AliyunOSS_bucketName, key, filepath,objectMeta);
                result = true;
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("上传图片失败" + ex.Message);
            }

            return result;
        }
    }
}
