/*
 * Writes order text as a .txt file, either to a local folder or to an FTP server. CreateOrderFile
 * looks up the server address and login in the site settings and passes them to FtpWriteFile.
 */
using System.IO;
using System.Net;
using RenreBex.BO;
using System.Linq;

namespace RenreBex.BLL.OrderHelper
{
    public class OrderFileHelper
    {

        public static void CreateOrderFile(string FileName, string Text, SiteSetting[] _objSiteSettings)
        {
            // Each lookup needs an exact name match. If no setting has that name, FirstOrDefault
            // returns null and reading Value throws NullReferenceException.
            string FtpUrl = _objSiteSettings.Where(s => s.Name == "Ejeeva FTP Url").FirstOrDefault().Value;

            string FtpUserName = _objSiteSettings.Where(s => s.Name == "Ejeeva FTP Username").FirstOrDefault().Value;

            string FtpPassword = _objSiteSettings.Where(s => s.Name == "Ejeeva FTP Password").FirstOrDefault().Value;

            FtpWriteFile(FtpUrl, FtpUserName, FtpPassword, FileName, Text);
            FtpWriteFile(FtpUrl, FtpUserName, FtpPassword, FileName, Text);



        }
        public static void LocalFolderWriteFile(string FolderAddress, string FileName, string Text)
        {
            // Plain concatenation adds no separator, so FolderAddress must end with one: "C:\out\"
            // and "A1" give C:\out\A1.txt.
            string FolderPath = FolderAddress + FileName;

            StreamWriter SW;
            SW = new StreamWriter(FolderPath + ".txt", true);
            SW.WriteLine(Text);
            SW.Flush();
            SW.Close();
        }
        public static void FtpWriteFile(string FtpUrl, string FtpUserName, string FtpPassword, string FileName, string Text)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(FtpUrl + FileName + ".txt");


            request.Credentials = new NetworkCredential(FtpUserName, FtpPassword);
            request.KeepAlive = true;
            request.UseBinary = true;
            request.Method = WebRequestMethods.Ftp.UploadFile;

            byte[] bytes;
            // ASCII encoding turns each non-ASCII character into '?', so ContentLength always
            // equals Text.Length.
            bytes = System.Text.Encoding.ASCII.GetBytes(Text);

            request.ContentLength = bytes.Length;

            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
            }
            request.GetResponse().Close();

        }


    }
}
