/*
 * Checks the program's activation and update state, either by querying a SQL Server table directly
 * or through a JBLRServiceSoapClient, and then downloads the new setup file over FTP. The bServ
 * field picks the route for every query method: true reads and writes tbl_userinfo through
 * connections from SqlInformation, and false goes through the service client. Methods hand results
 * back through public fields such as strActivationKey, strNameDL, bRetry and bInvalidKey. A caller
 * therefore sets strActivationKey before the per-key calls and runs GetName before DownloadSetup,
 * which builds its FTP path from strNameDL. On failure most methods show a Retry/Cancel box, set
 * bRetry from the answer and return false, while DownloadSetup reports progress by raising Update,
 * whose handlers read nProg, TransBytes, fileSize and bText.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Net;
//
// INET
//
using BRATEMEX.DRADETIAService;
using System.Net.NetworkInformation;

namespace BRATEMEX
{
    /// <summary>
    /// Inputs and outputs of its calls live in public fields, so one instance carries state from
    /// one call into the next.
    /// </summary>
    class SqlInfo
    {
        /// <summary>
        /// Key of the user's own row; per-key queries send it as a parameter, and on the SQL path a
        /// null key is sent as an empty string.
        /// </summary>
        public string strActivationKey;
        public string strName;
        public string strNumDays;
        public string strVersion;
        /// <summary>
        /// Name of the setup file on the FTP server, filled by GetName; DownloadSetup appends it
        /// both to the server address and to the local update folder.
        /// </summary>
        public string strNameDL;
        /// <summary>
        /// Set to 100 at the end of a download whose size was known.
        /// </summary>
        public Int64 nProg; // Percent download progress%
        public string filePath;
        /// <summary>
        /// Set true only when the user answers Retry in an error box, so the caller can repeat the
        /// call that failed.
        /// </summary>
        public bool bRetry;
        /// <summary>
        /// Set by SelectStatement when the key has no row, so that false return can be told apart
        /// from a connection failure, which leaves this false and may set bRetry.
        /// </summary>
        public bool bInvalidKey;
        // Download status
        private int ReadBufferSize = 4096;
        /// <summary>
        /// Sized to match ReadBufferSize, since each Read asks for ReadBufferSize bytes into this
        /// array.
        /// </summary>
        private byte[] ReadBuffer = new byte[4096];
        //
        private string ErrorMess = "Unable to connect to DRADETIA Professional update server.\nPlease verify you have an active network connection with access to the internet.";
        //
        public int fileSize;
        /// <summary>
        /// Set when no file size could be found, so Update handlers show a byte count on a timer
        /// rather than a percentage.
        /// </summary>
        public bool bText; // Now text output instead of progress bar
        /// <summary>
        /// Running total of bytes read in DownloadSetup, reset to zero before the read loop starts.
        /// </summary>
        public int TransBytes; //Written bytes
        /// <summary>
        /// Raised synchronously from DownloadSetup on whichever thread runs it; handlers read
        /// nProg, TransBytes, fileSize and bText.
        /// </summary>
        public event EventHandler Update;

        /// <summary>
        /// Chooses the data route for GetName, GetVersion, SelectStatement, UpdateStatement,
        /// UpdateActivationStatement and GetFileSize: true queries SQL Server directly, false calls
        /// the service client.
        /// </summary>
        public bool bServ = true;

        private delegate void PrHdl(int PC);

        /// <summary>
        /// Recreated by each service-path call and by ServInit; UpdateActivationStatement uses its
        /// own local instance instead of this field.
        /// </summary>
        DRADETIAService.JBLRServiceSoapClient jesc;
        //
        public SqlConnection SqlInformation()
        {
             SqlConnection objConnection = null;

            try
            {
                // Builds the connection without opening it; every caller checks for null, opens it
                // inside its own try and closes it on both success and failure.
                objConnection = new SqlConnection("Data Source=" + Properties.Settings.Default.SqlServer + "; User ID=sa; Password=YOUR_DB_PASSWORD; Initial Catalog=software_activation");
                return objConnection;
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
                return objConnection;
            }
        }
        // Get all information includibg new setup file name
        public bool GetName(bool bMessage)
        {
            // Cleared first so that a failed or empty lookup leaves them null rather than holding
            // values from an earlier call.
            strName = null;
            strNumDays = null;
            strVersion = null;
            strNameDL = null;
            //
            if (bServ)
            {
                SqlConnection objConnection = SqlInformation();
                // The update folder under the common application data folder is set here as well
                // as in DownloadSetup and GetFileSize.
                filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\DRADETIA Professional\\LACII\\Updates";
                bRetry = false;
                if (objConnection == null) return false;
                // Every row is read and the shared row is picked out in the loop below, so the
                // whole table is fetched on each call.
                string sel = "SELECT ActivationKeyID, FirstName, LastName, Address1, SoftwareVersion FROM tbl_userinfo";

                SqlCommand objCommand = new SqlCommand(sel, objConnection);
                try
                {
                    objConnection.Open();
                    SqlDataReader objReader = objCommand.ExecuteReader();
                    while (objReader.Read())
                    {
                        // Always, for all keys, return this one set of infor for all
                        if (objReader[0].ToString() == "0000.0000.0000.0000")
                        {
                            // FirstName becomes strName and LastName becomes strNumDays; all four
                            // values are read with ToString, so a DBNull column turns into an
                            // empty string.
                            strName = objReader[1].ToString();
                            strNumDays = objReader[2].ToString();
                            strNameDL = objReader[3].ToString(); // Now file name for DL Address1 -> Address
                            strVersion = objReader[4].ToString();
                            // Turns the two-character sequence backslash-n stored in the table
                            // into a real line break, so a stored "Line1\nLine2" shows on two
                            // lines.
                            strName = strName.Replace("\\n", "\n");
                            break;  // Expect match
                        }
                    }
                    objReader.Close();
                }
                catch (SqlException e)
                {
                    bRetry = false;
                    // The error box appears only when bMessage is true; without it the call fails
                    // silently and bRetry stays false.
                    if (bMessage)
                        if (MessageBox.Show(ErrorMess, "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                        {
                            bRetry = true;
                        }
                    objConnection.Close();
                    return false;
                }
                objConnection.Close();
            }
            else
            {
                try
                {
                    jesc = new BRATEMEX.DRADETIAService.JBLRServiceSoapClient();
                    System.Data.DataSet jds = new System.Data.DataSet();
                    // Only the first row of the first returned table is used; when there is none
                    // the fields stay null while the method still returns true.
                    jds = jesc.GetAllInfo("0000.0000.0000.0000");
                    if (jds.Tables.Count > 0 && jds.Tables[0].Rows.Count > 0)
                    {
                        // Columns 2, 3 and 5 are cast straight to string, so a DBNull or
                        // non-string value throws and is handled by the catch below.
                        strName = (string)jds.Tables[0].Rows[0][2];
                        strNumDays = (string)jds.Tables[0].Rows[0][3];
                        strNameDL = (string)jds.Tables[0].Rows[0][5];
                        // The version comes from a second service call rather than from the
                        // DataSet.
                        strVersion = jesc.SoftwareVersion("0000.0000.0000.0000");
                        strName = strName.Replace("\\n", "\n");
                    }
                }
                catch (Exception e)
                {
                    // On the service path both the raw exception text and the Retry/Cancel box are
                    // shown, whatever bMessage is.
                    MessageBox.Show(e.Message);
                    bRetry = false;
                    if (MessageBox.Show(ErrorMess, "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        bRetry = true;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the stored version for strActivationKey into Version; it returns true even when no
        /// row matches, in which case Version stays empty, so callers need to test for an empty
        /// string.
        /// </summary>
        public bool GetVersion(out string Version)
        {
            Version = "";
            if (bServ)
            {
                SqlConnection objConnection = SqlInformation();
                bRetry = false;
                if (objConnection == null) return false;
                string sel = "SELECT ActivationKeyID, SoftwareVersion FROM tbl_userinfo";

                SqlCommand objCommand = new SqlCommand(sel, objConnection);
                // Clears strNameDL, so GetName has to run again before DownloadSetup if this call
                // comes between them.
                strNameDL = null;
                try
                {
                    objConnection.Open();
                    SqlDataReader objReader = objCommand.ExecuteReader();
                    while (objReader.Read())
                    {
                        // The match is an exact, case-sensitive string comparison done in C#, not
                        // in SQL.
                        if (objReader[0].ToString() == strActivationKey)
                        {
                            Version = objReader[1].ToString(); // String of version number from DB
                            break;  // Expect match
                        }
                    }
                    objReader.Close();
                }
                catch (SqlException e)
                {
                    bRetry = false;
                    if (MessageBox.Show(ErrorMess, "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        bRetry = true;
                    }
                    objConnection.Close();
                    return false;
                }
                objConnection.Close();
            }
            else
            {
                try
                {
                    jesc = new BRATEMEX.DRADETIAService.JBLRServiceSoapClient();
                    Version = jesc.SoftwareVersion(strActivationKey);
                }
                catch (Exception e)
                {
                    bRetry = false;
                    if (MessageBox.Show(ErrorMess, "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        bRetry = true;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only when strActivationKey exists, with bKeyUsed telling whether it is
        /// already used; an unknown key returns false with bInvalidKey set, and a failure returns
        /// false with bInvalidKey clear.
        /// </summary>
        public bool SelectStatement(out bool bKeyUsed)
        {
            bool bResult = false;
            bKeyUsed = false;
            bInvalidKey = false;
            if (bServ)
            {
                SqlConnection objConnection = SqlInformation();

                bKeyUsed = false;
                bRetry = false;
                if (objConnection == null) return false;
                // Does exist?
                string Exist_Key = "SELECT COUNT(*) FROM tbl_userinfo WHERE ActivationKeyID = @key";

                SqlCommand objCommand = new SqlCommand(Exist_Key, objConnection);
                // The key goes in as a parameter and is never spliced into the SQL text.
                objCommand.Parameters.AddWithValue("@key", strActivationKey ?? "");
                try
                {
                    objConnection.Open();
                    if ((int)objCommand.ExecuteScalar() > 0)
                    {
                        // The second count reuses the same text with an extra filter. For a key
                        // stored with IsKeyUsed = 1 the first count is 1 and this one 0, so
                        // bKeyUsed becomes true; with IsKeyUsed = 0 both counts are 1 and bKeyUsed
                        // stays false.
                        Exist_Key += " AND IsKeyUsed = 0";
                        // A new command is built because the text changed, and the parameter has
                        // to be added to it again.
                        objCommand = new SqlCommand(Exist_Key, objConnection);
                        objCommand.Parameters.AddWithValue("@key", strActivationKey ?? "");
                        if ((int)objCommand.ExecuteScalar() > 0)
                        {
                            bKeyUsed = false;
                        }
                        else
                        {
                            bKeyUsed = true;
                        }
                        bResult = true;
                    }
                    else
                    {
                        bInvalidKey = true;
                    }
                }
                catch (SqlException e)
                {
                    bRetry = false;
                    if (MessageBox.Show(ErrorMess, "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        bRetry = true;
                    }
                    objConnection.Close();
                    return false;
                }
                objConnection.Close();
            }
            else
            {
                try
                {
                    jesc = new BRATEMEX.DRADETIAService.JBLRServiceSoapClient();
                    System.Data.DataSet jds = new System.Data.DataSet();
                    jds = jesc.GetAllInfo(strActivationKey);
                    if (jds.Tables.Count > 0 && jds.Tables[0].Rows.Count > 0)
                    {
                        // Column 19 of the returned row is cast straight to bool; DBNull or
                        // another type throws and is reported through the connection error box.
                        bKeyUsed = (bool)jds.Tables[0].Rows[0][19];
                        bResult = true;
                    }
                    else
                    {
                        bInvalidKey = true;
                    }
                }
                catch (Exception e)
                {
                    bRetry = false;
                    if (MessageBox.Show(ErrorMess, "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        bRetry = true;
                    }
                    return false;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Stores ClientsNewVersion as the version for strActivationKey. The SQL path returns true
        /// only when at least one row changed, so an unknown key gives false without any error box,
        /// while the service path returns true whenever the call does not throw.
        /// </summary>
        public bool UpdateStatement(string ClientsNewVersion)
        {
            if (bServ)
            {
                SqlConnection objConnection = SqlInformation();
                bRetry = false;
                if (objConnection == null) return false;
                string update_string;
                // CURRENT: VERSION numbers will be strings in DB
                update_string = "UPDATE tbl_userinfo SET SoftwareVersion = @version WHERE ActivationKeyID = @key";
                SqlCommand objCommand = new SqlCommand(update_string, objConnection);
                objCommand.Parameters.AddWithValue("@version", ClientsNewVersion ?? "");
                objCommand.Parameters.AddWithValue("@key", strActivationKey ?? "");
                int RowsAff = 0;
                try
                {
                    objConnection.Open();
                    RowsAff = objCommand.ExecuteNonQuery();
                }
                catch (SqlException e)
                {
                    bRetry = false;
                    if (MessageBox.Show(ErrorMess, "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        bRetry = true;
                    }
                    objConnection.Close();
                    return false;
                }
                objConnection.Close();
                if (RowsAff > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                try
                {
                    jesc = new BRATEMEX.DRADETIAService.JBLRServiceSoapClient();
                    jesc.UpdateSoftwareVersion(strActivationKey, ClientsNewVersion);
                }
                catch (Exception e)
                {
                    bRetry = false;
                    if (MessageBox.Show(ErrorMess, "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        bRetry = true;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens and closes one connection only to show the text of any SqlException.
        /// </summary>
        public void Test()
        {
            // Debug test, test for internet connection failure
            SqlConnection objConnection = SqlInformation();

            try
            {
                objConnection.Open();
            }
            catch (SqlException e)
            {
                MessageBox.Show(e.Message);
            }
            objConnection.Close();

        }
        /// <summary>
        /// Marks strActivationKey as used by setting IsKeyUsed to 1; on the SQL path the result is
        /// true only when a row was updated.
        /// </summary>
        public bool UpdateActivationStatement()
        {
            bool bResult = false;
            if (bServ)
            {
                SqlConnection objConnection = SqlInformation();
                bRetry = false;
                if (objConnection == null) return false;
                string au = "UPDATE tbl_userinfo SET IsKeyUsed = 1 WHERE ActivationKeyID = @key";
                SqlCommand objCommand = new SqlCommand(au, objConnection);
                objCommand.Parameters.AddWithValue("@key", strActivationKey ?? "");
                try
                {
                    objConnection.Open();
                    if (objCommand.ExecuteNonQuery() > 0)
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                    }
                }
                catch (SqlException e)
                {
                    bRetry = false;
                    if (MessageBox.Show(ErrorMess, "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        bRetry = true;
                    }
                    objConnection.Close();
                    return false;
                }
                objConnection.Close();
            }
            else
            {
                try
                {
                    // Success is assumed as soon as CheckKey returns, since its result is not
                    // read.
                    BRATEMEX.DRADETIAService.JBLRServiceSoapClient jesc = new BRATEMEX.DRADETIAService.JBLRServiceSoapClient();
                    jesc.CheckKey(strActivationKey);
                    bResult = true;
                }
                catch (SqlException e)
                {
                    bRetry = false;
                    if (MessageBox.Show(ErrorMess, "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        bRetry = true;
                    }
                    return false;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Only asks the operating system whether any network interface is up; it does not contact
        /// the server, so true does not mean the later queries or download will work.
        /// </summary>
        public bool ConnectionExists(bool bMessage)
        {
            // This local message hides the field of the same name, so this check shows its own
            // wording.
            string ErrorMess = "No Internet connection was found.\nPlease verify you have an active network connection with access to the Internet";
            try
            {
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    if (bMessage)
                    {
                        MessageBox.Show(ErrorMess);
                    }
                    return false;
                }
            }
            catch
            {
                if (bMessage)
                {
                    MessageBox.Show(ErrorMess);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Downloads strNameDL from the FTP server into the update folder, raising Update as it
        /// goes. On any exception it offers Retry/Cancel, closes whatever streams were opened and
        /// returns false, leaving any partly written file in place.
        /// </summary>
        public bool DownloadSetup()
        {
            string FtpServer = "vendor.example";
            string FtpUserName = Properties.Settings.Default.FtpUserName;
            string FtpPassword = Properties.Settings.Default.FtpPassword;
            filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\DRADETIA Professional\\LACII\\Updates";
            fileSize = 0;
            FileStream OutputStream = null;
            FtpWebResponse Response = null;
            Stream ResponseStream = null;

            bRetry = false;
            try
            {
                // strNameDL must already be set by GetName; when it is null, Path.Combine inside
                // GetPathInFolder throws and the catch reports a failed download.
                Uri RequestUri = new Uri("ftp://" + FtpServer + "/" + strNameDL);

                //If local directory not exist, create it
                Directory.CreateDirectory(filePath);

                // INITIALIZATION - Create FileStream so it doesn’t wait until attempt download
                OutputStream = new FileStream(GetPathInFolder(filePath, strNameDL), FileMode.Create);
                // INITIALIZATION - Create DownloadRequest
                FtpWebRequest myFtpWebRequest = (FtpWebRequest)WebRequest.Create(RequestUri);

                //Set request method to “DownloadFile”
                myFtpWebRequest.Method = WebRequestMethods.Ftp.DownloadFile;

                //Set ftp site’s username & password
                myFtpWebRequest.UseBinary = true;
                // The user name and password come from application settings.
                myFtpWebRequest.Credentials = new NetworkCredential(FtpUserName, FtpPassword);

                // INITIALIZATION - Create FtpWebResponse object to download file from the FTP site
                Response = (FtpWebResponse)myFtpWebRequest.GetResponse();

                // INITIALIZATION - Create stream to read file
                ResponseStream = Response.GetResponseStream();

                // INITIALIZATION
                // Get Content Length that represent the total length of your download file
                if (!int.TryParse(Response.Headers["Content-Length"], out fileSize))
                {
                    // INITIALIZATION - Get File size from old logic if not available - Track progress - Get file size
                    GetFileSize();
                }

                //Iterate buffer until the end of the stream
                DateTime Now = DateTime.Now;
                // fileSize is still 0 here when neither the header nor GetFileSize gave a size.
                // Progress then switches to timed text updates, with the first tick due 0.5 s from
                // now and later ones every 0.2 s.
                if (fileSize == 0)
                {
                    // No progress bar here.
                    // Need counter. Since virtually no updates pull a date forward at .1 sec intervals
                    // now plus .5 sec
                    bText = true;
                    Now = Now.AddSeconds(.5);
                    if (Update != null)
                    {
                        Update(this, new EventArgs());
                    }
                }
                // INITIALIZATION - Attempt to read from the file
                int ReadCount = ResponseStream.Read(ReadBuffer, 0, ReadBufferSize);
                TransBytes = 0;
                // Holds the last reported five-percent step, so percentage updates fire about
                // twenty times per download.
                Int64 Prcnt = 0;
                while (ReadCount > 0)
                {
                    // INITIALIZATION
                    // Write in Stream, actual writing code
                    // INITIALIZATION - Write file to the FileSTream
                    OutputStream.Write(ReadBuffer, 0, ReadCount);

                    // INITIALIZATION - Check if another attempt can be made in reading in the data from the FileStream
                    ReadCount = ResponseStream.Read(ReadBuffer, 0, ReadBufferSize);
                    TransBytes += ReadCount;
                    if (bText)
                    {
                        // No progress bar here. Need counter
                        if (DateTime.Now > Now)
                        {
                            if (Update != null)
                            {
                                Update(this, new EventArgs());
                            }
                            // Advances from the previous due time, not from the current time, so
                            // after a long stall several ticks can fire on consecutive reads until
                            // the due time catches up.
                            Now = Now.AddSeconds(.2);
                        }
                    }
                    else
                    {
                        if (fileSize > 0)
                        {
                            // The 100L makes the product 64-bit; in int arithmetic 30,000,000
                            // bytes times 100 would pass int.MaxValue. Example: fileSize 200,000
                            // and TransBytes 40,960 give 4,096,000 / 200,000 = 20 percent.
                            nProg = TransBytes * 100L / fileSize;
                        }
                        else
                        {
                            nProg = TransBytes;
                        }
                        // Update fires only when a new five-percent step is reached. Going from 19
                        // to 20 percent moves nProg / 5 from 3 to 4, which is greater than Prcnt
                        // 3, so the event is raised and Prcnt becomes 4.
                        if (nProg / 5 > Prcnt)
                        {
                            if (Update != null)
                            {
                                Update(this, new EventArgs());
                            }
                            Prcnt = nProg / 5;
                        }
                    }
                }
                // Sets the final value to 100 when the size was known, so handlers see a complete
                // bar whatever the last integer division gave.
                if (fileSize > 0)
                {
                    nProg = 100;
                }
                // A last Update is raised in both modes so handlers see the final state.
                if (Update != null)
                {
                    Update(this, new EventArgs());
                }
                // Close the Input and Output Stream
                ResponseStream.Close();
                // Closing the file flushes buffered bytes to disk before the method reports
                // success.
                OutputStream.Close();
                Response.Close();
            }
            catch (Exception e)
            {
                // Either internet connection is active but site is down. Or no internet connection. Either way, try again
                if (MessageBox.Show("LAC II was unable to download the new installation file.\n\nPlease verify your internet connection is active and select RETRY.\n\nIf the software is still unable to automatically download the update file\nthen select CANCEL, and visit www.vendor.example/LAC to download the latest version\nusing the link \"Download latest version – Previously Registered Users\"", "Error", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                {
                    bRetry = true;
                }
                if (ResponseStream != null)
                {
                    ResponseStream.Close();
                }
                if (OutputStream != null)
                {
                    OutputStream.Close();
                }
                if (Response != null)
                {
                    Response.Close();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resolves fileName inside folder and refuses any result outside it. For folder
        /// C:\Data\Updates and name ..\x.exe the full path is C:\Data\x.exe, which does not start
        /// with C:\Data\Updates\ and so throws; the added trailing separator also stops a sibling
        /// such as C:\Data\UpdatesOld from passing.
        /// </summary>
        private static string GetPathInFolder(string folder, string fileName)
        {
            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(folder, fileName));
            if (!fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("The download file name does not lie inside the update folder.");
            }
            return fullPath;
        }

        /// <summary>
        /// Gives DownloadSetup a download size when the FTP response has no usable Content-Length.
        /// It reads the Address2 column of the shared row, or column 6 from the service, into
        /// fileSize, and leaves it at 0 on a failure without showing any message.
        /// </summary>
        private void GetFileSize()
        {
            fileSize = 0;
            bRetry = false;
            filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\DRADETIA Professional\\LACII\\Updates";
            if (bServ)
            {
                SqlConnection objConnection = SqlInformation();
                if (objConnection == null) return;
                string sel = "SELECT ActivationKeyID, Address2 FROM tbl_userinfo";

                SqlCommand objCommand = new SqlCommand(sel, objConnection);
                try
                {
                    objConnection.Open();
                    SqlDataReader objReader = objCommand.ExecuteReader();
                    while (objReader.Read())
                    {
                        // Always, for all keys, return this one set of infor for all
                        if (objReader[0].ToString() == "0000.0000.0000.0000")
                        {
                            // int.Parse throws FormatException for a value that is not a number;
                            // the SqlException catch does not handle that, so it travels up to
                            // DownloadSetup's catch.
                            fileSize = int.Parse(objReader[1].ToString());
                            break;  // Expect match
                        }
                    }
                    objReader.Close();
                }
                catch (SqlException e)
                {
                    bRetry = false;
                    objConnection.Close();
                    return;
                }
                objConnection.Close();
            }
            else
            {
                try
                {
                    jesc = new BRATEMEX.DRADETIAService.JBLRServiceSoapClient();
                    System.Data.DataSet jds = new System.Data.DataSet();
                    jds = jesc.GetAllInfo("0000.0000.0000.0000");
                    if (jds.Tables.Count > 0 && jds.Tables[0].Rows.Count > 0)
                    {
                        // Exceptions here, a failed parse included, are swallowed and fileSize
                        // stays 0, which DownloadSetup treats as an unknown size.
                        fileSize = int.Parse((string)jds.Tables[0].Rows[0][6]);
                    }
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// Creates the service client up front, although each service-path method creates a fresh
        /// one anyway.
        /// </summary>
        public void ServInit()
        {
            jesc = new BRATEMEX.DRADETIAService.JBLRServiceSoapClient();
        }

    }
}
