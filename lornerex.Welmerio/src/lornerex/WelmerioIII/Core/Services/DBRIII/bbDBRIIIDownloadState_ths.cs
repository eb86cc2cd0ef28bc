/*
 * Thread-safe download status: the current state, when the download started and when the next one
 * is due. Each value is read and written under one lock, so only single reads or writes are
 * atomic.
 */
using System;
using System.Collections.Generic;
using lornerex.App;
using lornerex.Welmerio.Objects;
using Renci.SshNet;
using lornerex.DBII;
using System.Net.Http;
using System.Text.Json;
using System.Security.Authentication;
using System.Windows.Forms;
using System.Windows;

namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
    public class bbDBRIIIDownloadState_ths
    {
        private object syncRoot = new object();
        public enum enState
        {
            sleeping,
            waiting,
            downloading
        }

        /// <summary>
        /// A new instance starts in the sleeping state.
        /// </summary>
        private enState state = enState.sleeping;

        public enState State { get { lock (syncRoot) { return state; } } set { lock (syncRoot) { state = value; } } }

        /// <summary>
        /// Both timestamps stay at DateTime.MinValue until they are assigned.
        /// </summary>
        private DateTime downloadStart = DateTime.MinValue;

        public DateTime DownloadStart { get { lock (syncRoot) { return downloadStart; } } set { lock (syncRoot) { downloadStart = value; } } }

        private DateTime nextDownload = DateTime.MinValue;

        public DateTime NextDownload { get { lock (syncRoot) { return nextDownload; } } set { lock (syncRoot) { nextDownload = value; } } }
    }
}
