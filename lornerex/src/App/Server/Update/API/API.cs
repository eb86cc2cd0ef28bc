using lornerex.App.Web;
using System;
using System.Text.Json.Serialization;

namespace lornerex.App.Server.Update.API
{
    /// <summary>
    /// Unset fields are sent as an empty AppID, version 0 and the User channel.
    /// </summary>
    public class CheckUpdate_Request : bbHttpAPIRequest
    {


        /// <summary>
        /// Unikátní identifikátor klienta. Aby server mohl rozlišit, který typ klienta vypadal datovou o prípadné aktualizaci.
        /// </summary>
        public string AppID { get; set; } = "";

        /// <summary>
        /// Aktuální verze klienta (číslo build verze aplikace)
        /// </summary>
        public int CurrentVersion { get; set; } = 0;

        /// <summary>
        /// Kanál aktualizace, viz popis k bbUpdateChannel
        /// </summary>
        public bbUpdateChannel Channel { get; set; } = bbUpdateChannel.User;

    }


    /// <summary>
    /// ReleaseDate has no initializer, so it stays DateTime.MinValue when the server leaves it out.
    /// </summary>
    public class CheckUpdate_Response : bbHttpAPIResponse
    {
        /// <summary>
        /// Zda je k dispozici nová aktualizace
        /// </summary>
        public bool UpdateAvailable { get; set; } = false;

        /// <summary>
        /// Číslo nové verze
        /// </summary>
        public int Version { get; set; } = 0;

        /// <summary>
        /// Datum vydání verze
        /// </summary>
        public DateTime ReleaseDate { get; set; }

        /// <summary>
        /// Velikost aktualizace v Bytech
        /// </summary>
        public long FileSize { get; set; } = 0; 
        
        /// <summary>
        /// Hash souboru MD5 podporujeme
        /// </summary>
        public string FileHash { get; set; } = ""; 
        
        /// <summary>
        /// Nazev souboru aktualizace. Názvy souborů obsahují i verzi verzi aplikace. a tak ani soubor s možná stejným názvem nenajedeme v publikační složce na serveru.
        /// </summary>
        public string FileName {  get; set; } = "";

        /// <summary>
        /// URL adresa na soubor pro stažení
        /// </summary>
        public string DownloadUrl { get; set; } = "";


        /// <summary>
        /// Externí URL adresa aktuálního produktu
        /// </summary>
        public string ProductPageUrl { get; set; } = "";
    }






    public static class Controller
    {
        /// <summary>
        /// The string passed is the request type's name, "CheckUpdate_Request". Renaming that class
        /// changes this value.
        /// </summary>
        public static bbHttpMethod<CheckUpdate_Request, CheckUpdate_Response> CheckUpdate = new($"{nameof(CheckUpdate_Request)}");

    }
}
