/*
 * Sends a local file to an FTP folder under its own name, writing it in chunks of buffLength
 * bytes. After each chunk it raises UploadProgressUpdate, and the handler can stop the upload by
 * setting Cancel. The folder address and credentials are set once in the constructor and reused
 * for every upload.
 */
using System;
using System.IO;
using System.Net;

namespace FenriVo.Updater
{
    /// <summary>
    /// Uploads files to an FTP folder, a buffer at a time, asking after each buffer whether to go on.
    /// </summary>
    public class FTPManagement : IDisposable
    {
        /// <summary>
        /// Read when each FTPUpload allocates its buffer, so a change takes effect on the next
        /// upload.
        /// </summary>
        public int buffLength = 2048;
        public int InternetTimeOutDelay_MilliSec = Constants.InternetTimeOutDelay_MilliSec;

        /// <summary>
        /// Every handler must assign the out value. When several handlers are attached, the last
        /// one to run decides.
        /// </summary>
        public delegate void dUploadProgressUpdate(out FileStreamInteruptType UploadInteruptInstruction);
        public event dUploadProgressUpdate UploadProgressUpdate;

        string _OutputPath;
        string _FTPURL;
        string _FTPUsername;
        string _FTPPW;

        public FTPManagement(string OutputPath, string FTPURL, string FTPUsername, string FTPPW)
        {
            _OutputPath = OutputPath;
            _FTPURL = FTPURL;
            _FTPUsername = FTPUsername;
            _FTPPW = FTPPW;
        }

        /// <summary>
        /// Nothing to release: each request and stream is closed inside FTPUpload.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Sends the file to the FTP address under its own name; stops early on Cancel.
        /// </summary>
        public void FTPUpload(string FileName)
        {
            FileInfo fileInf = new FileInfo(FileName);
            FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(new Uri(_FTPURL.TrimEnd('/') + "/" + fileInf.Name));
            reqFTP.Credentials = new NetworkCredential(_FTPUsername, _FTPPW);
            reqFTP.KeepAlive = false;
            reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
            reqFTP.UseBinary = true;
            reqFTP.Timeout = InternetTimeOutDelay_MilliSec;
            reqFTP.ContentLength = fileInf.Length;

            byte[] buff = new byte[buffLength];
            int contentLen;
            using (FileStream fs = fileInf.OpenRead())
            using (Stream strm = reqFTP.GetRequestStream())
            {
                while ((contentLen = fs.Read(buff, 0, buffLength)) != 0)
                {
                    strm.Write(buff, 0, contentLen);
                    // The default is Continue, so with no subscriber the whole file is sent.
                    FileStreamInteruptType instruction = FileStreamInteruptType.Continue;
                    if (UploadProgressUpdate != null)
                    {
                        UploadProgressUpdate(out instruction);
                    }
                    if (instruction == FileStreamInteruptType.Cancel)
                        break;
                }
            }
            // The response is read only after the using block has closed the request stream, which
            // completes the transfer.
            reqFTP.GetResponse().Close();
        }
    }
}
