using System.Text.Json.Nodes;

namespace 큃
{
    /// <summary>
    /// Licence client state: 큤 licensed, 퀪 not licensed (check failed or refused), 퀦 no licence
    /// (deactivated or removed). The default is "not licensed".
    /// </summary>
    internal enum 큅
    {
        퀪,
        큤,
        퀦
    }

    /// <summary>
    /// Environment the licence client reports and binds to, read through ClientSys: run id (큃),
    /// session (큤), machine (퀦), platform (퀪) and the snapshot sent to the server (큜).
    /// </summary>
    internal class 큚
    {
        private readonly ClientSys sys;

        private 큚(ClientSys sys)
        {
            this.sys = sys;
        }

        public static 큚 큌() => new 큚(ClientSys.Create());

        internal ClientSys Sys => sys;

        public string 큃() => sys.GetRunId();

        public Session 큤() => new Session(sys.GetSession());

        public 큏 퀦() => sys.GetMachine();

        public Platform 퀪() => new Platform(sys.GetMachine());

        public lornerex.App.Server.Licensing_02.API.ClientInfo_02 큜() => sys.ToClientInfo();

        /// <summary>
        /// Session of the process: id (큃), disconnected (큤), remote (퀦).
        /// </summary>
        internal class Session
        {
            private readonly ClientSys.SessionInfo s;
            public Session(ClientSys.SessionInfo s) { this.s = s; }
            public int 큃() => s.GetSessionId();
            public bool 큤() => s.GetIsDisconnected();
            public bool 퀦() => s.GetIsRemote();
        }

        internal class Platform
        {
            private readonly 큏 m;
            public Platform(큏 m) { this.m = m; }
            public string 큃() => m.쿻();
        }
    }

    /// <summary>
    /// Machine identity as the licence client reads it (MachineIdentity.Collect): id, previous id,
    /// source, OS machine id, SMBIOS UUID, maker, model, name, platform, OS version, server flag,
    /// warning and history (c_).
    /// </summary>
    internal class 큏
    {
        private readonly MachineIdentity m;

        private 큏(MachineIdentity m)
        {
            this.m = m;
        }

        public static 큏 퀕() => new 큏(MachineIdentity.Collect());

        public JsonArray c_ => m.History;

        public string 큃() => m.MachineId;
        public string 퀦() => m.DiscardedId;
        public string 큌() => m.Source;
        public string 쿵() => m.SystemUuid;
        public string 퀳() => m.HardwareUuid;
        public string 퀛() => m.Manufacturer;
        public string aos() => m.Model;
        public string 큚() => m.MachineName;
        public string 쿻() => m.Platform;
        public string 퀣() => m.OsDescription;
        public bool 큅() => m.IsServer;
        public string 큜() => m.Warning;
    }
}
