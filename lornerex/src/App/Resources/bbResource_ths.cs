/*
 * Keeps a process-wide cache of resources built from files, embedded manifest resources or byte
 * arrays, so equal sources can share one instance. Each factory first looks for a live instance by
 * source name, then by the MD5 hash of the content, and only otherwise creates T. Initialize
 * records the source, hands the bytes to the subclass's CreateResource and registers the instance.
 * The registry holds weak references, so it does not keep resources alive; collected entries are
 * pruned on lookups, and the finalizer calls DestroyResource.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;

namespace lornerex.App.Resources
{
	public abstract class bbResource_ths
	{
		enum SourceKind
		{
			FileSource = 0,
			EmbeddedSource,
			DataSource
		}


		/// <summary>
		/// Guards both static lists. Monitor locks are re-entrant, so the factories can call lookup
		/// helpers that lock again on the same thread.
		/// </summary>
		static readonly object syncRoot = new object();

		/// <summary>
		/// Searched in registration order for embedded resources; RegisterSourceAssembly skips
		/// duplicates.
		/// </summary>
		static readonly List<Assembly> sourceAssemblies = new List<Assembly>();
		static readonly List<WeakReference<bbResource_ths>> resources = new List<WeakReference<bbResource_ths>>();

		SourceKind sourceKind = SourceKind.DataSource;
		string sourceName;
		byte[] dataHash;

		public abstract void CreateResource(byte[] data, object context);
		public abstract void DestroyResource();

		public static void RegisterSourceAssembly(Assembly asm)
		{
			lock (syncRoot)
				if (sourceAssemblies.IndexOf(asm) == -1)
					sourceAssemblies.Add(asm);
		}

		public static void RegisterSourceAssembly(Type t)
		{
			RegisterSourceAssembly(t.Assembly);
		}
		public static void RegisterSourceAssembly(object obj)
		{
			RegisterSourceAssembly(obj.GetType());
		}

		static byte[] ComputeHash(byte[] data)
		{
			using (MD5 md5 = MD5.Create())
				return md5.ComputeHash(data);
		}

		/// <summary>
		/// Callers must hold syncRoot. The index advances only past live entries, because removing
		/// an entry shifts the next one into the same position.
		/// </summary>
		static void CheckExistingResources()
		{
			int index = 0;
			while (index < resources.Count)
				if (resources[index].TryGetTarget(out var _))
					++index;
				else
					resources.Remove(resources[index]);
		}

		static bbResource_ths FindResource(string filename)
		{
			lock (syncRoot)
			{
				CheckExistingResources();

				filename = filename.Trim().ToLowerInvariant();

				foreach (var weakRef in resources)
				{
					if (weakRef.TryGetTarget(out var resource))
						if (resource.sourceKind == SourceKind.FileSource)
							if (resource.sourceName == filename)
								return resource;
				}
				return null;
			}
		}
		static bbResource_ths FindEmbeddedResource(string searchPattern)
		{
			lock (syncRoot)
			{
				CheckExistingResources();

				searchPattern = searchPattern.Trim().ToLowerInvariant();

				foreach (var weakRef in resources)
				{
					if (weakRef.TryGetTarget(out var resource))
						if (resource.sourceKind == SourceKind.EmbeddedSource)
							if (resource.sourceName == searchPattern)
								return resource;
				}
				return null;
			}
		}
		/// <summary>
		/// Takes a hash, not raw bytes, and matches it against every live resource whatever its
		/// source kind. A file and an embedded resource with identical content therefore resolve to
		/// the same instance.
		/// </summary>
		static bbResource_ths FindDataResource(byte[] data)
		{
			lock (syncRoot)
			{
				CheckExistingResources();

				foreach (var weakRef in resources)
				{
					if (weakRef.TryGetTarget(out var resource))
						if (resource.dataHash.SequenceEqual(data))
							return resource;
				}
				return null;
			}
		}

		/// <summary>
		/// The first manifest name, across the registered assemblies, whose lower-case form ends
		/// with the pattern wins: "logo.png" matches "App.Images.Logo.png". With no assembly
		/// registered, this class's own assembly is registered first.
		/// </summary>
		public static bbEmbeddedResourceInfo FindEmbeddedResourceInfo(string searchPattern)
		{
			lock (syncRoot)
			{
				searchPattern = searchPattern.Trim().ToLowerInvariant();

				if (sourceAssemblies.Count == 0)
					RegisterSourceAssembly(typeof(bbResource_ths));

				foreach (var asm in sourceAssemblies)
				{
					var nl = asm.GetManifestResourceNames();
					foreach (var name in nl)
						if (name.ToLowerInvariant().EndsWith(searchPattern))
							return new bbEmbeddedResourceInfo(asm, name);
				}

				throw new Exception(bbStrings.Resource_not_found_for_pattern + searchPattern);
			}
		}
		static byte[] LoadEmbeddedResource(string searchPattern)
		{
			var resInfo = FindEmbeddedResourceInfo(searchPattern);
			return resInfo.GetBytes();
		}

		public static int ResourcesCount
		{
			get
			{
				lock (syncRoot)
				{
					CheckExistingResources();
					return resources.Count;
				}
			}
		}

		public static T FromFile<T>(string filename, object context = null) where T : bbResource_ths
		{
			lock (syncRoot)
			{
				var resource = FindResource(filename);
				// A cached resource of another type is not returned. The search goes on and may
				// create a second instance of T for the same source.
				if (resource != null)
					if (resource is T)
						return resource as T;

				// The file is read while the lock is held, so concurrent factory calls wait for
				// the read.
				var fileContent = File.ReadAllBytes(filename);
				var fileHash = ComputeHash(fileContent);

				resource = FindDataResource(fileHash);

				if (resource != null)
					if (resource is T)
						return resource as T;

				// Activator.CreateInstance needs a public parameterless constructor on T and
				// throws otherwise.
				resource = Activator.CreateInstance(typeof(T)) as T;
				resource.Initialize(SourceKind.FileSource, filename, fileHash, fileContent, context);

				return resource as T;
			}
		}
		public static T FromEmbeddedResource<T>(string searchPattern, object context = null) where T : bbResource_ths
		{
			lock (syncRoot)
			{
				var resource = FindEmbeddedResource(searchPattern);
				if (resource != null)
					if (resource is T)
						return resource as T;

				var resContent = LoadEmbeddedResource(searchPattern);
				var resHash = ComputeHash(resContent);

				resource = FindDataResource(resHash);

				if (resource != null)
					if (resource is T)
						return resource as T;

				resource = Activator.CreateInstance(typeof(T)) as T;
				resource.Initialize(SourceKind.EmbeddedSource, searchPattern, resHash, resContent, context);

				return resource as T;
			}
		}
		public static T FromData<T>(byte[] data, object context = null) where T : bbResource_ths
		{
			// Null data yields null without touching the registry.
			if (data == null)
				return default(T);

			lock (syncRoot)
			{
				lock (syncRoot)
				{
					var dataHash = ComputeHash(data);
					var resource = FindDataResource(dataHash);
					if (resource != null)
						if (resource is T)
							return resource as T;

					resource = Activator.CreateInstance(typeof(T)) as T;
					resource.Initialize(SourceKind.DataSource, bbStrings.Data_resource, dataHash, data, context);

					return resource as T;
				}
			}
		}

		void Initialize(SourceKind type, string filenameOrSearchPattern, byte[] hash, byte[] data, object context)
		{
			lock (syncRoot)
			{
				sourceKind = type;
				sourceName = filenameOrSearchPattern;
				dataHash = hash;
				// Registration comes after CreateResource, so an exception there leaves the
				// instance unregistered.
				CreateResource(data, context);
				resources.Add(new WeakReference<bbResource_ths>(this));
			}
		}

		/// <summary>
		/// Runs when the collector reclaims the instance. Its weak reference is already dead by
		/// then and is pruned on the next lookup.
		/// </summary>
		~bbResource_ths()
		{
			DestroyResource();
		}
	}
}
