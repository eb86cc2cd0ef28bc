
/*
 * Declares fifteen report groups. Each is a subclass of milaBexReportGroupInfo that overrides just
 * two read-only properties: a fixed Order number and a GroupName taken from a REPLNG member. No
 * group holds state or logic of its own.
 */
namespace lornerex.Welmerio.Reports
{
    public class grpKontrolaVozidla : milaBexReportGroupInfo
    {
        /// <summary>
        /// Order 10 is shared with grpKontrolaVsechRidicu, grpUser and grpPrehled, so Order alone
        /// does not tell these four groups apart.
        /// </summary>
        public override int Order => 10;
        public override string GroupName => REPLNG.grpkontrolavozidla;
    }
    public class grpVUData : milaBexReportGroupInfo
    {
        public override int Order => 30;
        public override string GroupName => REPLNG.grpVUData;
    }
    public class grpKontrolaVsechRidicu : milaBexReportGroupInfo
    {
        public override int Order => 10;
        public override string GroupName => REPLNG.grpvsichniridici;
    }
    public class grpKontrolaVsechVozidel : milaBexReportGroupInfo
    {
        /// <summary>
        /// Order 20 also belongs to grpUsers, and 30 is shared by grpVUData and grpIP.
        /// </summary>
        public override int Order => 20;
        public override string GroupName => REPLNG.grpvsechnavozidla;
    }
    public class grpPCR : milaBexReportGroupInfo
    {
        public override int Order => 40;
        public override string GroupName => REPLNG.grpPCR;
    }
    public class grpIP : milaBexReportGroupInfo
    {
        public override int Order => 30;
        public override string GroupName => REPLNG.grpIP;
    }
    public class grpCS : milaBexReportGroupInfo
    {
        /// <summary>
        /// Declaration order here does not follow Order: grpCS (60) comes before grpCSPSD (50).
        /// </summary>
        public override int Order => 60;
        public override string GroupName => REPLNG.grpcelnisprava;
    }
    public class grpCSPSD : milaBexReportGroupInfo
    {
        public override int Order => 50;
        public override string GroupName => REPLNG.grpcspsd;
    }
    public class grpKrajskeUrady : milaBexReportGroupInfo
    {
        public override int Order => 70;
        public override string GroupName => REPLNG.grpkrajskeurady;
    }
    public class grpTUR : milaBexReportGroupInfo
    {
        /// <summary>
        /// grpTUR's 96 sits just above grpHUN's 95, so in any ascending comparison by Order grpHUN
        /// comes first.
        /// </summary>
        public override int Order => 96;
        public override string GroupName => REPLNG.grpTUR;
    }
    public class grpHUN : milaBexReportGroupInfo
    {
        public override int Order => 95;
        public override string GroupName => REPLNG.grpHUN;
    }
    public class grpUser : milaBexReportGroupInfo
    {
        public override int Order => 10;
        public override string GroupName => REPLNG.grpUser;
    }
    public class grpPrehled : milaBexReportGroupInfo
    {
        public override int Order => 10;
        public override string GroupName => REPLNG.grpPrehled;
    }
    public class grpUsers : milaBexReportGroupInfo
    {
        public override int Order => 20;
        public override string GroupName => REPLNG.grpUsers;
    }
    public class grpExpired : milaBexReportGroupInfo
    {
        /// <summary>
        /// 100 is the highest Order in the file, above grpTUR's 96.
        /// </summary>
        public override int Order => 100;
        public override string GroupName => REPLNG.grpExpired;
    }
}
