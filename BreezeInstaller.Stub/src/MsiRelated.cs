/*
 * Looks up installed Windows Installer products by upgrade code through msi.dll and removes a
 * product by running msiexec. FindInstalled normalizes the code, enumerates the related product
 * codes and reads each product's name, version and install location. Uninstall launches msiexec
 * for one such product, elevating it when needed. It waits for msiexec and turns failing exit
 * codes into exceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace BreezeInstaller.Stub
{
    // Finds MSI products that share an upgrade code and removes them through msiexec.
    internal static class MsiRelated
    {
        private const int ExitSuccess = 0;
        /// <summary>
        /// Besides ExitSuccess, Uninstall accepts these exit codes: an unknown product is already
        /// gone, and the two reboot codes mean removal finished with a restart pending.
        /// </summary>
        private const int ExitUnknownProduct = 1605;
        private const int ExitSuccessRebootInitiated = 1641;
        private const int ExitSuccessRebootRequired = 3010;

        /// <summary>
        /// Native error that Process.Start reports when the elevation prompt is declined.
        /// </summary>
        private const int ErrorCancelled = 1223;

        private const uint ErrorSuccess = 0;
        private const uint ErrorMoreData = 234;

        /// <summary>
        /// Fields default to empty strings, so a product whose details cannot be read still holds
        /// non-null values.
        /// </summary>
        public sealed class Product
        {
            public string ProductCode { get; set; } = "";
            public string Name { get; set; } = "";
            public string Version { get; set; } = "";
            public string InstallLocation { get; set; } = "";
        }

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiEnumRelatedProductsW(string upgradeCode, int reserved, int index, StringBuilder productCode);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiGetProductInfoW(string productCode, string property, StringBuilder value, ref int valueLength);

        public static List<Product> FindInstalled(string upgradeCode)
        {
            List<Product> found = new List<Product>();
            // An upgrade code that is not a GUID yields an empty list rather than an error.
            if (!TryNormalizeGuid(upgradeCode, out string normalized))
            {
                return found;
            }

            try
            {
                // The index starts at zero and rises by one per call. The first non-success
                // result, including the end of the list, stops the loop, and at most 100 products
                // are returned.
                for (int i = 0; i < 100; i++)
                {
                    // 39 characters hold a braced 38-character GUID plus the terminating null.
                    StringBuilder code = new StringBuilder(39);
                    if (MsiEnumRelatedProductsW(normalized, 0, i, code) != ErrorSuccess)
                    {
                        break;
                    }

                    found.Add(new Product
                    {
                        ProductCode = code.ToString(),
                        Name = GetProductInfo(code.ToString(), "InstalledProductName"),
                        Version = GetProductInfo(code.ToString(), "VersionString"),
                        InstallLocation = GetProductInfo(code.ToString(), "InstallLocation")
                    });
                }
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }

            return found;
        }

        public static void Uninstall(Product product)
        {
            // /x removes the product, /qb shows only basic progress UI, and /norestart keeps
            // msiexec from restarting the machine itself.
            string args = "/x " + product.ProductCode + " /qb /norestart";

            // UseShellExecute must be true for the "runas" verb set below to take effect.
            ProcessStartInfo psi = new ProcessStartInfo
            {
                FileName = "msiexec.exe",
                Arguments = args,
                UseShellExecute = true
            };

            // msiexec runs elevated when the stub itself is not.
            if (!Elevation.IsElevated())
            {
                psi.Verb = "runas";
            }

            Process process;
            try
            {
                process = Process.Start(psi);
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == ErrorCancelled)
            {
                // A declined prompt becomes OperationCanceledException, so callers can tell it
                // apart from a failed removal.
                throw new OperationCanceledException("Removal of the previous installation was not approved.");
            }

            using (process)
            {
                if (process == null)
                {
                    throw new InvalidOperationException("Could not start msiexec.exe.");
                }

                process.WaitForExit();
                if (process.ExitCode != ExitSuccess && process.ExitCode != ExitUnknownProduct
                    && process.ExitCode != ExitSuccessRebootInitiated && process.ExitCode != ExitSuccessRebootRequired)
                {
                    // Name and version are trimmed together so that a missing version leaves no
                    // trailing space in the message.
                    throw new InvalidOperationException(Texts.Get(T.ErrRemovalFailed, (product.Name + " " + product.Version).Trim(), process.ExitCode));
                }
            }
        }

        private static string GetProductInfo(string productCode, string property)
        {
            int length = 256;
            StringBuilder buffer = new StringBuilder(length);
            uint r = MsiGetProductInfoW(productCode, property, buffer, ref length);
            // On ErrorMoreData the call has written the needed length, without the terminating
            // null, into length. The retry therefore allocates one more character.
            if (r == ErrorMoreData)
            {
                length += 1;
                buffer = new StringBuilder(length);
                r = MsiGetProductInfoW(productCode, property, buffer, ref length);
            }

            // Any other result, such as an unknown property, gives an empty string.
            return r == ErrorSuccess ? buffer.ToString() : "";
        }

        private static bool TryNormalizeGuid(string text, out string code)
        {
            if (!string.IsNullOrWhiteSpace(text) && Guid.TryParse(text.Trim(), out Guid value))
            {
                // Input in any casing, with or without braces, becomes the same text;
                // 1b4e28ba-2fa1-11d2-883f-0016d3cca427 becomes
                // {1B4E28BA-2FA1-11D2-883F-0016D3CCA427}.
                code = value.ToString("B").ToUpperInvariant();
                return true;
            }

            code = "";
            return false;
        }
    }
}
