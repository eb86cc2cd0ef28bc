using System;
using System.IO;
using System.Reflection;

namespace lornerex.App.Resources;

/// <summary>
/// Represents information about an embedded resource.
/// </summary>
public class bbEmbeddedResourceInfo
{
    /// <summary>
    /// Gets the assembly containing the embedded resource.
    /// </summary>
    public Assembly Assembly { get; }

    /// <summary>
    /// Gets the name of the embedded resource.
    /// </summary>
    public string ResourceName { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="bbEmbeddedResourceInfo"/> class.
    /// </summary>
    /// <param name="assembly">The assembly containing the embedded resource.</param>
    /// <param name="resourceName">The name of the embedded resource.</param>
    public bbEmbeddedResourceInfo(Assembly assembly, string resourceName)
    {
        Assembly = assembly;
        ResourceName = resourceName;
    }

    /// <summary>
    /// Opens a stream to read the embedded resource.
    /// </summary>
    /// <returns>A stream for reading the embedded resource.</returns>
    public Stream OpenStream()
    {
        // Returns null when the assembly has no resource by that name.
        return Assembly.GetManifestResourceStream(ResourceName);
    }

    /// <summary>
    /// Gets the embedded resource data as a byte array.
    /// </summary>
    /// <returns>The byte array of the embedded resource.</returns>
    public byte[] GetBytes()
    {
        // Reading Length needs a seekable stream. The int cast limits this to resources under 2
        // GB.
        using (Stream stream = OpenStream())
        {
            byte[] data = new byte[stream.Length];

            // A single Read must deliver all Length bytes. Any shorter count throws.
            if (stream.Read(data, 0, (int)stream.Length) != stream.Length)
            {
                throw new Exception(R.COMM_DATA_ERROR_NETOUT);
            }

            return data;
        }
    }
}
