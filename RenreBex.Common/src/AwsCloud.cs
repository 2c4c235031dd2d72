/*
 * Wraps an Amazon S3 bucket as a store of report files, kept under a reports folder that splits
 * into input, product grouping and output subfolders. Each public method opens its own client
 * through GetConnection and builds an object key by joining the configured folder names with the
 * delimiter. It checks that key with HasFolder, then reads, writes or deletes the object and
 * disposes the client. HasFolder's numeric codes drive every existence check, and only 0 means the
 * key exists. Uploads to input and product grouping first create any missing folder marker objects
 * through ValidateFolders, while output uploads go through TransferUtility with public read
 * access.
 */
using Amazon;
using Amazon.S3;
using Amazon.S3.IO;
using Amazon.S3.Model;
using Amazon.S3.Transfer;
using Amazon.S3.Util;
using System.IO;
using System;

namespace RenreBex.Common
{
    public class AwsCloud
    {
        /// <summary>
        /// Connection and layout settings, fixed at construction. Each key joins the folder names
        /// with strDelimiter, so with reports "r", input "in" and delimiter "/" an input file
        /// "a.xsl" maps to key "r/in/a.xsl".
        /// </summary>
        private string accessKey { get; set; }
        private string secretKey { get; set; }
        private string regionName { get; set; }
        private string strBucket { get; set; }
        private string strDelimiter { get; set; }
        private string strReportsFolder { get; set; }
        private string strInputFolder { get; set; }
        private string strOutputFolder { get; set; }
        private string strProductGroupingFolder { get; set; }

        /// <summary>
        /// Stores the settings without checking them. No client is created here, because every
        /// public call opens and closes its own.
        /// </summary>
        public AwsCloud( string accessKey, string secretKey, string regionName,
                        string strBucket, string strDelimiter, string strReportsFolder,
                        string strInputFolder, string strOutputFolder, string strProductGroupingFolder)
        {
            this.accessKey = accessKey;
            this.secretKey = secretKey;
            this.regionName = regionName;
            this.strBucket = strBucket;
            this.strDelimiter = strDelimiter;
            this.strReportsFolder = strReportsFolder;
            this.strInputFolder = strInputFolder;
            this.strOutputFolder = strOutputFolder;
            this.strProductGroupingFolder = strProductGroupingFolder;
        }

        #region Methods

        /// <summary>
        /// Returns true only when HasFolder reports code 0 for the key under the output folder; a
        /// missing object, a null client or an exception during the check all give false.
        /// </summary>
        public bool HasOutputFile(string fileName)
        {
            bool bResult = false;
            using (AmazonS3Client client = GetConnection())
            {
                if (HasFolder(client, strBucket, strReportsFolder + strDelimiter + strOutputFolder + strDelimiter + fileName) < 1)
                    bResult = true;
                Dispose(client);
            }
            return bResult;
        }

        /// <summary>
        /// Deletes an input file when it exists and returns true either way, so a missing file
        /// counts as already deleted. Errors thrown by DeleteObject are not caught here.
        /// </summary>
        public bool DeleteXSLFile(string fileName)
        {
            bool bResult = false;
            using (AmazonS3Client client = GetConnection())
            {
                if (HasFolder(client, strBucket, strReportsFolder + strDelimiter + strInputFolder + strDelimiter + fileName) < 1)
                {
                    client.DeleteObject(new DeleteObjectRequest()
                    {
                        BucketName = strBucket,
                        Key = strReportsFolder + strDelimiter + strInputFolder + strDelimiter + fileName
                    });
                    bResult = true;
                }
                else
                    bResult = true;
                Dispose(client);
            }
            return bResult;
        }

        /// <summary>
        /// Writes the input file to saveToPath and returns true. It returns false when the key is
        /// absent or the client could not be created, since HasFolder then returns 1, 2 or 3.
        /// </summary>
        public bool DownloadXSLFile(string fileName, string saveToPath)
        {
            bool bResult = false;
            using (AmazonS3Client client = GetConnection())
            {
                if (HasFolder(client, strBucket, strReportsFolder + strDelimiter + strInputFolder + strDelimiter + fileName) < 1)
                {
                    GetObjectResponse response = client.GetObject(new Amazon.S3.Model.GetObjectRequest()
                    {
                        BucketName = strBucket,
                        Key = strReportsFolder + strDelimiter + strInputFolder + strDelimiter + fileName
                    });
                    response.WriteResponseStreamToFile(saveToPath);

                    bResult = true;
                }
                else
                    bResult = false;
                Dispose(client);
            }
            return bResult;
        }

        /// <summary>
        /// Downloads each named output file into the saveToPath directory under the same file name,
        /// skipping names whose key is absent. Returns true once the loop finishes, even if every
        /// name was skipped, and false only when Utility.IsNotNullObject rejects the array.
        /// </summary>
        public bool DownloadOutputFiles(string[] filesToDownload, string saveToPath)
        {
            bool bResult = false;
            if (Utility.IsNotNullObject(filesToDownload))
            {
                using (AmazonS3Client client = GetConnection())
                {
                    // Built once outside the loop; each file name is appended to this prefix,
                    // which already ends with the delimiter.
                    string strPathToFile = strReportsFolder + strDelimiter + strOutputFolder + strDelimiter;
                    
                    foreach (string strFile in filesToDownload)
                    {
                        if (HasFolder(client, strBucket, strPathToFile + strFile) < 1)
                        {
                            GetObjectResponse response = client.GetObject(new Amazon.S3.Model.GetObjectRequest()
                            {
                                BucketName = strBucket,
                                Key = strPathToFile + strFile
                            });
                            // Errors from GetObject or the file write are not caught, so one
                            // failing file stops the loop and the exception reaches the caller.
                            response.WriteResponseStreamToFile(Path.Combine(saveToPath, strFile));
                        }
                    }
                    Dispose(client);
                    bResult = true;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Returns the whole product grouping object as text read through a StreamReader, or an
        /// empty string when the key is absent or the client could not be created.
        /// </summary>
        public string ReadProductGroupingXML(string fileName)
        {
            string strReturn = "";
            using (AmazonS3Client client = GetConnection())
            {
                if (HasFolder(client, strBucket, strReportsFolder + strDelimiter + strInputFolder + strDelimiter + strProductGroupingFolder + strDelimiter + fileName) < 1)
                {
                    Amazon.S3.Model.GetObjectRequest request = new Amazon.S3.Model.GetObjectRequest()
                    {
                        BucketName = strBucket,
                        Key = strReportsFolder + strDelimiter + strInputFolder + strDelimiter + strProductGroupingFolder + strDelimiter + fileName,
                    };
                    // Response and reader are both disposed after ReadToEnd, so the S3 stream is
                    // closed before the client is.
                    using (GetObjectResponse response = client.GetObject(request))
                    using (StreamReader streamReader = new StreamReader(response.ResponseStream))
                    {
                        strReturn = streamReader.ReadToEnd();
                    }
                }
                Dispose(client);
            }
            return strReturn;
        }

        /// <summary>
        /// Uploads a local file into the input folder; UploadFile makes sure the folder markers
        /// exist first.
        /// </summary>
        public bool UploadInputXML(string fileName, string localPath)
        {
            bool bResult = false;
            using (var client = GetConnection())
            {
                bResult = UploadFile(client, strBucket, strReportsFolder + strDelimiter + strInputFolder + strDelimiter + fileName, localPath);
                Dispose(client);
            }
            return bResult;
        }

        /// <summary>
        /// Works like UploadInputXML but targets one level deeper, inside the product grouping
        /// folder under input.
        /// </summary>
        public bool UploadProductGroupingXML(string fileName, string localPath)
        {
            bool bResult = false;
            using (var client = GetConnection())
            {
                bResult = UploadFile(client, strBucket, strReportsFolder + strDelimiter + strInputFolder + strDelimiter + strProductGroupingFolder + strDelimiter + fileName, localPath);
                Dispose(client);
            }
            return bResult;
        }

        /// <summary>
        /// Output files go through UploadAsPublic, so they are readable without credentials, and no
        /// folder markers are created for them.
        /// </summary>
        public bool UploadOutput(string fileName, string localPath)
        {
            bool bResult = false;
            using (var client = GetConnection())
            {
                bResult = UploadAsPublic(client, strBucket, strReportsFolder + strDelimiter + strOutputFolder + strDelimiter + fileName, localPath);
                Dispose(client);
            }
            return bResult;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Returns false when client or key is null, or when anything throws, including failures in
        /// ValidateFolders or PutObject. The caller therefore sees only a boolean, and the SDK
        /// reads localPath from disk.
        /// </summary>
        private bool UploadFile(AmazonS3Client client, string bucketName, string fileName, string localPath)
        {
            try
            {
                if (client != null && fileName != null)
                {
                    // Runs before the put, so an upload through this path also creates any of the
                    // reports, input, product grouping and output markers that HasFolder reports
                    // missing.
                    ValidateFolders(client);
                    PutObjectRequest request = new PutObjectRequest();
                    request.BucketName = bucketName;
                    request.Key = fileName;
                    request.FilePath = localPath;
                    client.PutObject(request);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Uses TransferUtility with the PublicRead canned ACL so the stored object can be fetched
        /// anonymously. As in UploadFile, errors are swallowed and reported as false.
        /// </summary>
        private bool UploadAsPublic(AmazonS3Client client, string bucketName, string fileName, string localPath)
        {
            try
            {
                if (client != null && fileName != null)
                {
                    var fileTransferUtilityRequest = new TransferUtilityUploadRequest
                    {
                        Key = fileName,
                        FilePath = localPath,
                        BucketName = bucketName,
                        CannedACL = S3CannedACL.PublicRead
                    };

                    var fileTransferUtility = new TransferUtility(client);

                    fileTransferUtility.Upload(fileTransferUtilityRequest);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// S3 has no real directories, so a folder is represented by a zero-byte object whose key
        /// ends in the delimiter, e.g. "r/in/". Returns true once PutObject completes, and false on
        /// a null client or any exception.
        /// </summary>
        private bool CreateFolder(AmazonS3Client client, string bucketName, string folderName)
        {
            try
            {
                if (client != null)
                {
                    var request = new PutObjectRequest();
                    request.BucketName = bucketName;
                    request.Key = folderName;
                    request.InputStream = new MemoryStream(new byte[0]);
                    PutObjectResponse response = client.PutObject(request);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the deepest input folder first, walks up only while levels are missing, then
        /// creates markers from the top down. For example, if "r" exists but "r/in" does not, the
        /// middle branch creates "r/in/" and "r/in/pg/". The output folder is checked on its own.
        /// Only code 1 triggers creation, so a null client (2) or a failed check (3) creates
        /// nothing.
        /// </summary>
        private void ValidateFolders(AmazonS3Client client)
        {
            if (HasFolder(client, strBucket, strReportsFolder + strDelimiter + strInputFolder + strDelimiter + strProductGroupingFolder) == 1)
            {
                if (HasFolder(client, strBucket, strReportsFolder + strDelimiter + strInputFolder) == 1)
                {
                    if (HasFolder(client, strBucket, strReportsFolder) == 1)
                    {
                        CreateFolder(client, strBucket, strReportsFolder + strDelimiter);
                        CreateFolder(client, strBucket, strReportsFolder + strDelimiter + strInputFolder + strDelimiter);
                        CreateFolder(client, strBucket, strReportsFolder + strDelimiter + strInputFolder + strDelimiter + strProductGroupingFolder + strDelimiter);
                    }
                    else
                    {
                        CreateFolder(client, strBucket, strReportsFolder + strDelimiter + strInputFolder + strDelimiter);
                        CreateFolder(client, strBucket, strReportsFolder + strDelimiter + strInputFolder + strDelimiter + strProductGroupingFolder + strDelimiter);
                    }
                }
                else
                    CreateFolder(client, strBucket, strReportsFolder + strDelimiter + strInputFolder + strDelimiter + strProductGroupingFolder + strDelimiter);
            }
            if (HasFolder(client, strBucket, strReportsFolder + strDelimiter + strOutputFolder) == 1)
                CreateFolder(client, strBucket, strReportsFolder + strDelimiter + strOutputFolder + strDelimiter);
        }

        /// <summary>
        /// Maps a key check to a code: 0 when S3FileInfo reports the key exists, 1 when it does
        /// not, 2 for a null client and 3 when the check throws. Callers treat "&lt; 1" as present
        /// and "== 1" as absent, so codes 2 and 3 count as neither.
        /// </summary>
        private int HasFolder(AmazonS3Client client, string bucketName, string folderName)
        {
            try
            {
                if (client != null)
                {
                    var s3FileInfo = new S3FileInfo(client, bucketName, folderName);
                    if (s3FileInfo.Exists)
                        return 0;
                    return 1;
                }
                return 2;
            }
            catch (Exception)
            {
                return 3;
            }
        }

        /// <summary>
        /// Builds a client from the stored keys and region. Any exception during setup yields null,
        /// which callers pass on to HasFolder or UploadFile, where it becomes code 2 or false.
        /// </summary>
        private AmazonS3Client GetConnection()
        {
            AmazonS3Client returnValue = null;
            try
            {
                AmazonS3Config config = new AmazonS3Config { RegionEndpoint = LoadRegionEndpoint(regionName) };
                // AWSServiceURL points the client at another S3 endpoint (a local S3 server).
                string serviceUrl = System.Configuration.ConfigurationManager.AppSettings["AWSServiceURL"];
                // ForcePathStyle puts the bucket name in the URL path instead of the host name,
                // which endpoints without per-bucket host names need.
                if (!string.IsNullOrEmpty(serviceUrl)) { config.ServiceURL = serviceUrl; config.ForcePathStyle = true; }
                returnValue = new AmazonS3Client(accessKey, secretKey, config);
            }
            catch (Exception)
            {
                return null;
            }
            return returnValue;
        }

        /// <summary>
        /// Normalises the name by removing hyphens and lowering case, so "US-East-1" becomes
        /// "useast1" and maps to USEast1. Only the eleven listed regions are recognised; any other
        /// name, or one rejected by Utility.IsNotNullString, yields null.
        /// </summary>
        private RegionEndpoint LoadRegionEndpoint(string regionName)
        {
            if (Utility.IsNotNullString(regionName))
            {
                regionName = regionName.Replace("-", "").ToLower();

                switch (regionName)
                {
                    case "apnortheast1":
                        return RegionEndpoint.APNortheast1;

                    case "apsoutheast1":
                        return RegionEndpoint.APSoutheast1;

                    case "apsoutheast2":
                        return RegionEndpoint.APSoutheast2;

                    case "cnnorth1":
                        return RegionEndpoint.CNNorth1;

                    case "eucentral1":
                        return RegionEndpoint.EUCentral1;

                    case "euwest1":
                        return RegionEndpoint.EUWest1;

                    case "saeast1":
                        return RegionEndpoint.SAEast1;

                    case "useast1":
                        return RegionEndpoint.USEast1;

                    case "usgovcloudwest1":
                        return RegionEndpoint.USGovCloudWest1;

                    case "uswest1":
                        return RegionEndpoint.USWest1;

                    case "uswest2":
                        return RegionEndpoint.USWest2;

                    default:
                        return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Disposes the client only when one exists, since GetConnection can return null.
        /// </summary>
        private void Dispose(AmazonS3Client client)
        {
            if (client != null)
                client.Dispose();
        }

        #endregion
    }
}
