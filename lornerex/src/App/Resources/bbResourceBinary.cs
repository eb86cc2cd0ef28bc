/*
 * A resource that only holds raw bytes: CreateResource keeps the array handed to it and
 * DestroyResource drops it. The static helpers route through the shared cache for file, embedded
 * and in-memory sources.
 */
namespace lornerex.App.Resources
{
	public class bbResourceBinary : bbResource_ths
	{
		byte[] binaryData;

		public byte[] Data { get { return binaryData; } private set { binaryData = value; } }

		public override void CreateResource(byte[] data, object context)
		{
			Data = data;
		}

		public override void DestroyResource()
		{
			Data = null;
		}

		public static bbResourceBinary FromEmbeddedResource(string searchPattern)
		{
			return FromEmbeddedResource<bbResourceBinary>(searchPattern);
		}

		public static bbResourceBinary FromData(byte[] data)
		{
			return FromData<bbResourceBinary>(data);
		}

		public static bbResourceBinary FromFile(string filename)
		{
			return FromFile<bbResourceBinary>(filename);
		}
	}
}
