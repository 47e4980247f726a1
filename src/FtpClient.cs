/*
 * Sends an FTP make-directory request for filename under the host from AppPaths, with credentials
 * also read from AppPaths. It returns true only on status PathnameCreated. Any exception, such as
 * a server error for an existing directory, is logged under "FTP Archive" and gives false.
 */
using System;
using System.Net;

internal sealed class FtpClient
{
    public bool TryCreateFtpDirectory(string filename)
    {
        try
        {
            WebRequest webRequest = WebRequest.Create(AppPaths.GetPrimaryHost() + filename);
            webRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
            webRequest.Credentials = new NetworkCredential(AppPaths.GetSecondaryHost(), AppPaths.GetTertiaryHost());
            using (FtpWebResponse ftpWebResponse = (FtpWebResponse)webRequest.GetResponse())
            {
                if (ftpWebResponse.StatusCode == FtpStatusCode.PathnameCreated)
                {
                    return true;
                }
                return false;
            }
        }
        catch (Exception ex)
        {
            ErrorLogger.LogException(ex, "FTP Archive");
            return false;
        }
    }
}
