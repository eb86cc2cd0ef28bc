using lornerex.App;
using lornerex.App.Web;
using lornerex.DBR01.Server.API;
using lornerex.Welmerio.Digitach;

namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
    /// <summary>
    /// Calls of the DBR server (Controller_DBR) for one company: the info tray reads, the download
    /// tray sends download requests to the vehicles.
    /// </summary>
    public class bbDBRIII_Commander
    {
        private readonly bbHttpSharedClient _download;
        private readonly bbHttpSharedClient _info;
        private readonly bbAppProgress_ths _progress;

        public bbDBRIII_Commander(bbHttpSharedClient downloadTray, bbHttpSharedClient infoTray, bbAppProgress_ths progress)
        {
            _download = downloadTray;
            _info = infoTray;
            _progress = progress;
        }

        /// <summary>
        /// Reads the vehicle's current refresh interval and status value.
        /// </summary>
        public async Task<Company_Read_Response> READ_(string user, string password, int index)
        {
            return await Controller_DBR.Company_Read.CallAsync(_info.GetClient(), new Company_Read_Request { Index = index, CompanyUser = user, CompanyPassword = password });
        }

        /// <summary>
        /// Company info with the vehicles and the files waiting on the server.
        /// </summary>
        public async Task<CompanyInfo> INFO_(string user, string password)
        {
            var r = await Controller_DBR.Company_GetInfo.CallAsync(_info.GetClient(), new Company_GetInfo_Request { CompanyUser = user, CompanyPassword = password, RefreshFolder = true });
            return r.Info;
        }

        public async Task<byte[]> FILE_(string user, string password, int index, string fileName)
        {
            var r = await Controller_DBR.Company_GetFile.CallAsync(_info.GetClient(), new Company_GetFile_Request { Index = index, CompanyUser = user, CompanyPassword = password, FileName = fileName });
            return r.FileData;
        }

        /// <summary>
        /// Sends the transfer request to the vehicle as hex text. The vehicle answers with the
        /// company card in readerName authenticating it; the file it sends arrives with the
        /// company's files (bbDBRIIIFirma_ths.LoadFiles).
        /// </summary>
        public async Task DOWNLOAD_(string readerName, bbDBRIIIVozidlo_ths v, ValbevoDataTransferRequest request)
        {
            string value = BitConverter.ToString(request.GetBytes()).Replace("-", "");
            _progress.WriteMessage(v.Index.ToString() + ": " + request.ToString() + " (" + readerName + ")", ConsoleColor.White);
            await Controller_DBR.Company_Write.CallAsync(_download.GetClient(), new Company_Write_Request { Index = v.Index, CompanyUser = v.Firma.ServerUser, CompanyPassword = v.Firma.ServerPassword, Value = value });
        }
    }
}
