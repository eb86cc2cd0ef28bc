/*
 * Keeps one company's information in two forms side by side, one typed from the DBR00 API and one
 * from DBR01, each read and written through a plain property.
 */
namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
    public class bbDBRIII_CompanyInfos
    {
        private DBR00.Server.API.CompanyInfo info00;
        private DBR01.Server.API.CompanyInfo info01;

        public DBR00.Server.API.CompanyInfo Info00
        {
            get { return this.info00; }
            set { this.info00 = value; }
        }

        public DBR01.Server.API.CompanyInfo Info01
        {
            get { return this.info01; }
            set { this.info01 = value; }
        }
    }
}
