// Stands in for the Aliyun OSS SDK (Aliyun.OSS: OssClient, ObjectMetadata; Aliyun.OSS.Util: OssUtils),
// which is not served here. Objects are stored as files under LocalRoot/<bucket>/<key>; no network.
using System;
using System.IO;
using System.Security.Cryptography;

namespace Aliyun.OSS
{
    public class ObjectMetadata
    {
        /// <summary>Base64 MD5 of the content; when set, the upload is refused if the bytes differ.</summary>
        public string ContentMd5 { get; set; }
    }

    public class OssClient
    {
        /// <summary>Folder that holds the buckets (set from a setting or by a test).</summary>
        public static string LocalRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OssStore");

        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
        {
        }

        public void PutObject(string bucketName, string key, string fileToUpload)
        {
            PutObject(bucketName, key, fileToUpload, null);
        }

        public void PutObject(string bucketName, string key, string fileToUpload, ObjectMetadata metadata)
        {
            byte[] content = File.ReadAllBytes(fileToUpload);
            string md5 = Util.OssUtils.ComputeContentMd5(new MemoryStream(content), content.Length);
            if (metadata != null && !string.IsNullOrEmpty(metadata.ContentMd5) && metadata.ContentMd5 != md5)
            {
                throw new InvalidOperationException("InvalidDigest: Content-MD5 does not match the uploaded content");
            }
            string target = Path.Combine(Path.Combine(LocalRoot, bucketName), key.Replace('/', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.WriteAllBytes(target, content);
        }
    }
}

namespace Aliyun.OSS.Util
{
    public static class OssUtils
    {
        /// <summary>Base64 of the MD5 of the next partSize bytes of the stream.</summary>
        public static string ComputeContentMd5(Stream input, long partSize)
        {
            byte[] buffer = new byte[partSize];
            int read = 0;
            while (read < partSize)
            {
                int n = input.Read(buffer, read, (int)(partSize - read));
                if (n <= 0) break;
                read += n;
            }
            using (MD5 md5 = MD5.Create())
            {
                return Convert.ToBase64String(md5.ComputeHash(buffer, 0, read));
            }
        }
    }
}
