/*
 * Options for one manual download: a day range plus flags for which data categories and card slots
 * to fetch.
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
    public class bbDBRIIIManualDownloadRequest
    {
        /// <summary>
        /// Both days default to DateTime.MinValue until the caller sets them.
        /// </summary>
        public DateTime DayStart { get; set; } = DateTime.MinValue;
        public DateTime DayEnd { get; set; } = DateTime.MinValue;
        /// <summary>
        /// This has no setter and always returns true, so the overview category cannot be turned
        /// off.
        /// </summary>
        public bool Overview => true;
        public bool EventsAndFaults { get; set; } = true;
        public bool DetailedSpeed { get; set; } = false;
        public bool TechnicalData { get; set; } = false;
        public bool CardSlot1 { get; set; } = false;
        public bool CardSlot2 { get; set; } = false;
    }
}
